/*
 * Drives the motor analysis tab. It asks the connected device over REST whether motor analysis is
 * supported, loads the motor nameplate and limits into editable properties, validates edits
 * through IDataErrorInfo and writes changed groups back with PUT requests. Each value last read
 * from the device is a baseline: every setter compares the edited value with it and keeps one bit
 * per field in _isChanged, while validation keeps its own bits in _isInvalid.
 * ApplyButton_IsEnabled combines both bit sets with the shared session state. A one-second
 * DispatcherTimer polls live readings only while the tab is selected and its live-meter expander
 * is open, and each device reply replaces the baseline and refreshes the bound properties.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Text.Json;
using System.Threading.Tasks;

using static Selmetra.PQSetup.Helpers.Messages;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// Properties are bound from XAML. The base class supplies SetProperty and
    /// RaisePropertyChanged, and WPF calls the string indexer to validate each bound field by its
    /// property name.
    /// </summary>
    class ViewModelTabMotorAnalyze : ExtendedINotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// One bit per editable field, set while the edited value differs from the baseline read
        /// from the device. ApplyCommand splits the bits into a nameplate group and a limits group
        /// to decide which PUT requests to send, and any nonzero value marks the tab as having
        /// unsaved changes.
        /// </summary>
        [Flags] private enum EnumIsChanged {
            None = 0,
            RatedVoltage = 1,
            RatedAmprs = 2,
            RatedPower = 4,
            RatedEfficiency = 8,
            RatedFreq = 16,
            RatedPF = 32,
            RatedRPM = 64,
            NemaDesignCode = 128,
            Transmission = 256,
            DrivenLoad = 512,
            Vfd = 1024,
            RatedSF = 2048,
            PowerUnit = 4096,
            LimitMechPower = 8192,
            LimitMechTorque = 16384,
            LimitMechSpeed = 32768,
            LimitMechEfficiency = 65536,
            LimitElectricalPower = 131072,
            LimitElectricalPF = 262144,
            LimitElectricalUbalDerating = 524288,
            LimitElectricalHarmDerating = 1048576,
        };
        /// <summary>
        /// One bit per validated field, set by getValidationError when the validator returns a
        /// message and cleared when it returns empty. Its numbering is independent of
        /// EnumIsChanged: from LimitMechPower onward the same names carry different bit values, so
        /// the two sets must not be combined or cast into each other. Apply is possible only while
        /// this equals NOT.
        /// </summary>
        [Flags] private enum EnumIsInvalid {
            NOT = 0,                        // valid
            RatedVoltage = 1,               // 0
            RatedAmprs= 2,                  // 1
            RatedPower = 4,                 // 2
            RatedEfficiency = 8,            // 3
            RatedFreq = 16,                 // 4
            RatedPF = 32,                   // 5
            RatedRPM = 64,                  // 6
            NemaDesignCode = 128,           // 7
            Transmission = 256,             // 8
            DrivenLoad = 512,               // 9
            Vfd = 1024,                     // 10
            RatedSF = 2048,                 // 11
            LimitMechPower = 4096,          // 12
            LimitMechTorque = 8192,         // 13
            LimitMechSpeed = 16384,         // 14
            LimitElectricalPower = 32768,   // 15
            LimitElectricalPF = 65536,      // 16
            LimitElectricalUbalDerating = 131072,  // 17
            LimitElectricalHarmDerating = 262144,  // 18
        };
        /// <summary>
        /// Records which of the three expanders on the tab are open. It is written as an int to
        /// AppRegistryEntries.ExpanderMotorAnalysisTab on every change and read back in the
        /// constructor.
        /// </summary>
        [Flags] private enum EnumTabExpander {
            None = 0,
            MotorLiveMeter = 1,
            MotorNameplate = 2,
            MotorLimits = 4
        };

        /// <summary>
        /// Margin strings in WPF's left,top,right,bottom form, bound as label offsets.
        /// getValidationError picks _margin0K when a limit field validates and _marginErr when it
        /// fails, so the label gets a left offset while an error is shown.
        /// </summary>
        private static String _margin0K = "0,0,0,0";
        private static String _marginErr = "19,0,0,0";

        // Members
        private Connection _connection;
        /// <summary>
        /// Captured once in the constructor and used for every float parse and format, so typed
        /// text and shown text follow the same decimal separator even if the thread culture changes
        /// later.
        /// </summary>
        private CultureInfo _currentCulture;
        private TabsCommonProperties _commonProperties;
        /// <summary>
        /// Last live readings, replaced on each poll. Set to null when the device answers that the
        /// readings are unsupported.
        /// </summary>
        private MotorVerification _readMotorVerification;
        /// <summary>
        /// Baseline limits as last returned by GET or PUT motor/limits. Null until the first
        /// successful read, and while it is null getValidationError skips every limit field.
        /// </summary>
        private MotorLimits _readMotorLimits;
        /// <summary>
        /// Baseline nameplate as last returned by GET or PUT motor/nameplate. Null until the first
        /// successful read; while it is null the range labels return empty text and nameplate
        /// validation is skipped.
        /// </summary>
        private MotorNameplate _readMotorNameplate;
        private ComboBoxItemInt _selectedRatedFrequency;
        private ComboBoxItemString _selectedNemaDesignCode;
        private ComboBoxItemString _selectedTransmission;
        private ComboBoxItemString _selectedDrivenLoad;
        /// <summary>
        /// Display unit for rated power. The stored power stays in watts, and only the text
        /// conversion uses this unit's Multiplier.
        /// </summary>
        private ComboBoxItemUnits _selectedPowerUnit;
        private bool _isSelectedTab;
        /// <summary>
        /// Follows tab selection; IsSelectedTab copies its incoming value here.
        /// </summary>
        private bool _moveFocusOnEnterKey;
        private bool _isEnabledMotorAnalyzeTAB;
        private Visibility _visibilityMotorAnalyzeTAB;
        /// <summary>
        /// Created in the constructor but started only by IsSelectedTab or
        /// IsExpandedMotorLiveMeter, when both conditions hold.
        /// </summary>
        private DispatcherTimer _updateTimer;
        /// <summary>
        /// Divisor applied to live torque readings when non-SI units are chosen; the result is
        /// shown with the TXT_LbFt unit label.
        /// </summary>
        private const double _torqueMultiplier = 1.3558179483314;

        private string _motorLiveMeterPowerValue;
        private string _motorLiveMeterTorqueValue;
        private string _motorLiveMeterSpeedValue;
        private string _motorLiveMeterEfficiencyValue;
        private string _mechPowerStatusTooltip;
        private string _mechTorqueStatusTooltip;
        private string _mechSpeedStatusTooltip;
        private string _mechEfficiencyStatusTooltip;
        private string _motorLiveMeterPowerUnits;
        private string _motorLiveMeterTorqueUnits;
        private string _motorLiveMeterSpeedUnits;
        private string _motorLiveMeterEfficiencyUnits;
        /// <summary>
        /// Fixed colours exposed through read-only properties; no code here changes them.
        /// </summary>
        private Brush _motorLiveMeterPowerRectangleColor = Brushes.Black;
        private Brush _motorLiveMeterTorqueRectangleColor = Brushes.Blue;
        private Brush _motorLiveMeterSpeedRectangleColor = Brushes.Green;
        private Brush _motorLiveMeterEfficiencyRectangleColor = Brushes.Red;
        /// <summary>
        /// Localized once, at construction, and used as the tooltip on every status triangle while
        /// live data is missing.
        /// </summary>
        private string _motorLiveMeterError = LocalizationProvider.GetString("ERR_NotAvailableData");

        private bool _isVisibleMechPowerTriangle;
        private bool _isVisibleMechTorqueTriangle;
        private bool _isVisibleMechSpeedTriangle;
        private bool _isVisibleMechEfficiencyTriangle;
        private Brush _tabHeaderColor = Brushes.Black;
        /// <summary>
        /// Typed backing fields for the VFD flag and the float nameplate fields. The Str properties
        /// parse into them and format out of them, and sendMotorNameplate reads them directly.
        /// </summary>
        private bool _isVfd = false;
        private float _ratedAmps = 0;
        private float _ratedEfficiency = 0;
        private float _ratedPowerFactor = 0;
        private float _ratedServiceFactor = 0;
        /// <summary>
        /// Always in watts, whatever unit is selected. RatedPowerStr converts on the way in and
        /// out, and sendMotorNameplate truncates it to an int.
        /// </summary>
        private float _ratedPower = 0;

        /// <summary>
        /// F2 is used for amps, efficiency, power factor, service factor and live efficiency. F3 is
        /// used for power shown in non-SI units and for live torque in non-SI units.
        /// </summary>
        private const string _floatFormatString = "F2";
        private const string _floatFormatStrForHorsePowerUnits = "F3";

        /// <summary>
        /// Integer fields are kept as the raw typed text. Validate.IntTxtField checks the text, the
        /// setters compare it textually with the baseline, and it is parsed only when a PUT body is
        /// built.
        /// </summary>
        private string _ratedVoltage = "0";
        private string _ratedRPM = "0";
        private string _mechPowerLimit = "0";
        private string _mechTorqueLimit = "0";
        private string _mechSpeedLimit = "0";
        private string _electricalPowerLimit = "0";
        private string _electricalPFLimit = "0";
        private string _electricalUbalDeratingLimit = "0";
        private string _electricalHarmDeratingLimit = "0";
        /// <summary>
        /// Every limit label starts at the no-error offset until validation runs.
        /// </summary>
        private string _labelOffsetMechPower = _margin0K;
        private string _labelOffsetMechTorque = _margin0K;
        private string _labelOffsetMechSpeed = _margin0K;
        private string _labelOffsetElectrPower = _margin0K;
        private string _labelOffsetElectrPF = _margin0K;
        private string _labelOffsetElectrUbalDerating = _margin0K;
        private string _labelOffsetElectrHarmDerating = _margin0K;

        /// <summary>
        /// Bits of fields whose edited value differs from the device baseline; nonzero means
        /// unsaved changes.
        /// </summary>
        private EnumIsChanged _isChanged;
        /// <summary>
        /// Bits of fields whose last validation failed; nonzero blocks Apply.
        /// </summary>
        private EnumIsInvalid _isInvalid;
        /// <summary>
        /// Open expanders, mirrored to the registry entry on every change.
        /// </summary>
        private EnumTabExpander _isExpanderExpanded;


        /// <summary>
        /// The order matters: fillPowerUnitCollection runs before getMotorAnalyzeStatus, so
        /// SelectedRatedPowerUnit is set before anything reads RatedPowerStr or
        /// LabelRatedPowerRange, both of which dereference it.
        /// </summary>
        public ViewModelTabMotorAnalyze(TabsCommonProperties properties, Connection connection) 
        {
            CommonProperties = properties;
            // Lets session changes and a global refresh request reach this tab.
            CommonProperties.PropertyChanged += new PropertyChangedEventHandler(commonProperties_PropertyChanged);
            this._connection = connection;
            // The stored int is cast straight back to the flag set, so bits 1, 2 and 4 restore the
            // three expanders.
            _isExpanderExpanded = (EnumTabExpander)AppGlobalSettings.AppRegistryEntries.ExpanderMotorAnalysisTab;
            _currentCulture = CultureInfo.CurrentCulture;

            Apply_Command = new RelayCommand(ApplyCommand);

            RatedFrequency_Collection = new ObservableCollection<ComboBoxItemInt>();
            NemaDesignCode_Collection = new ObservableCollection<ComboBoxItemString>();
            Transmission_Collection = new ObservableCollection<ComboBoxItemString>();
            DrivenLoad_Collection = new ObservableCollection<ComboBoxItemString>();
            RatedPowerUnit_Collection = new ObservableCollection<ComboBoxItemUnits>();

            // Adds the watt and horsepower units and selects one according to the stored
            // preference.
            fillPowerUnitCollection();

            // Async void: the call returns at its first await, so the constructor continues before
            // any reply arrives.
            getMotorAnalyzeStatus();

            // Speed and efficiency units are shown before the first reading.
            // updateMotorVerificationGUI clears them on an error and restores them on success.
            MotorLiveMeterSpeedUnits = LocalizationProvider.GetString("TXT_Rpm");
            MotorLiveMeterEfficiencyUnits = "%";
            // One-second interval. The handler starts a new request on each tick without waiting
            // for the previous one.
            _updateTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _updateTimer.Tick += updateVerificationReadings;
        }

        //--- Public members --------------------------------------------------------------

        #region === Commands ===
        public RelayCommand Apply_Command { get; set; }
        #endregion


        #region === Properties ===
        
        public TabsCommonProperties CommonProperties
        {
            get => _commonProperties;
            set => SetProperty(() => _commonProperties == value, () => _commonProperties = value);
        }

        public Brush TabHeaderColor
        {
            get => _tabHeaderColor;
            set => SetProperty(() => _tabHeaderColor == value, () => _tabHeaderColor = value);
        }

        public bool IsExpandedMotorLiveMeter
        {
            // True only when the MotorLiveMeter bit is present in the expander flags.
            get => (EnumTabExpander.MotorLiveMeter == (_isExpanderExpanded & EnumTabExpander.MotorLiveMeter));
            set
            {
                if (value) _isExpanderExpanded |= EnumTabExpander.MotorLiveMeter;
                else _isExpanderExpanded &= ~EnumTabExpander.MotorLiveMeter;

                // Persists the whole flag set, so the other two expanders keep their stored state.
                AppGlobalSettings.AppRegistryEntries.ExpanderMotorAnalysisTab = (int)_isExpanderExpanded;
                // The timer needs both conditions: for example, opening the expander while another
                // tab is selected leaves it stopped until IsSelectedTab becomes true.
                if (value && IsSelectedTab) _updateTimer.Start();
                else _updateTimer.Stop();
            }
        }

        public bool IsExpandedMotorNameplate
        {
            get => (EnumTabExpander.MotorNameplate == (_isExpanderExpanded & EnumTabExpander.MotorNameplate));
            set
            {
				if (value) _isExpanderExpanded |= EnumTabExpander.MotorNameplate;
                else _isExpanderExpanded &= ~EnumTabExpander.MotorNameplate;
                // Only the stored layout changes; nothing here depends on this expander.
                AppGlobalSettings.AppRegistryEntries.ExpanderMotorAnalysisTab = (int)_isExpanderExpanded;
            }
        }

        public bool IsExpandedMotorLimits
        {
            get => (EnumTabExpander.MotorLimits == (_isExpanderExpanded & EnumTabExpander.MotorLimits));
            set
            {
                if (value) _isExpanderExpanded |= EnumTabExpander.MotorLimits;
                else _isExpanderExpanded &= ~EnumTabExpander.MotorLimits;
                // Only the stored layout changes; nothing here depends on this expander.
                AppGlobalSettings.AppRegistryEntries.ExpanderMotorAnalysisTab = (int)_isExpanderExpanded;
            }
        }

        /// <summary>
        /// Reacts to changes in the state shared between tabs, matched by property name.
        /// </summary>
        private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SessionActivityChanged":
                    // The Apply button also depends on the session state, so the binding is told
                    // to re-read it.
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                    break;

                case "UpdateAllData":
                    // Reloads status, nameplate and limits. The replies reset every edited field
                    // to the device values, so unapplied edits are lost.
                    getMotorAnalyzeStatus();
                    break;
            }
        }

        /// <summary>
        /// Determines whether ApplyButton is enabled. And updates the Tab header color
        /// </summary>
        public bool ApplyButton_IsEnabled
        {
            // The getter has side effects: each read reports the change state to the shared
            // properties and recolours the tab header.
            get
            {
                // Any set change bit counts as something to save.
                bool canSave = (!_isChanged.Equals(EnumIsChanged.None));
                // Reported under this class's type name, so the shared object can track each tab
                // separately.
                CommonProperties.UpdateTabsChangesState(GetType().Name, canSave);
                // The header turns red while there are unsaved changes and black otherwise.
                if (canSave)
                {
                    TabHeaderColor = Brushes.Red;
                }
                else
                {
                    TabHeaderColor = Brushes.Black;
                }
                // All three conditions must hold. For example, with one field edited and valid but
                // a session active, the result is false. The bool & operator evaluates every
                // operand.
                var retVal  = (_isInvalid.Equals(EnumIsInvalid.NOT)) & canSave & (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.no));

                // The Substring(7) drops the first seven digits of the tick count so the log keeps
                // only the faster-changing tail. Both flag sets are logged by name.
                Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") 
                             + "\t" + "ViewModelTabMotorAnalyze.cs" 
                             + "\txaml\t*\t" + GetType().Name + "\t" + "ApplyButton_IsEnabled\tVAL\t" 
                             + DateTime.Now.Ticks.ToString().Substring(7) 
                             + "\tReturn: " + retVal.ToString()
                             + "\tInvalid:  " + _isInvalid.ToString() + "    Changed: " + _isChanged.ToString());

                return retVal;
            }
        }

        #region Validation members

        /// <summary>
        /// WPF calls this with the bound property's name whenever it validates that field; a
        /// non-empty string marks the field as invalid.
        /// </summary>
        public string this[string propertyName] => getValidationError(propertyName);

        /// <summary>
        /// Only per-field errors are reported; the object as a whole never has one.
        /// </summary>
        public string Error => "";

        /// <summary>
        /// Validates one field against the range in the current baseline, updates its invalid bit
        /// and, for limit fields, the label offset, then asks the Apply binding to re-evaluate.
        /// Returns an empty string when the field is valid.
        /// </summary>
        private string getValidationError(string propertyName)
        {
            string result = string.Empty;
            // Returning early here also leaves both bit sets and the label offsets untouched.
            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
            {
                // Avoid further validation when updating text within code.
                return string.Empty;
            }
            switch (propertyName)
            {
                case "RatedVoltageStr":
                    // Before the first nameplate read the result stays empty and the invalid bit
                    // keeps its previous state.
                    if (_readMotorNameplate != null)
                    {
                        // The empty-means-valid convention of Validate drives the bit: an empty
                        // result clears RatedVoltage and a message sets it. The min and max come
                        // from the device, not from this class.
                        result = Validate.IntTxtField(_ratedVoltage, _readMotorNameplate.rated_voltage.range.min, _readMotorNameplate.rated_voltage.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.RatedVoltage;  }
                        else { _isInvalid |= EnumIsInvalid.RatedVoltage; }
                    }
                    break;

				case "RatedAmpsStr":
					if (_readMotorNameplate != null)
					{
						// The parsed float is validated, not the text, so text that did not parse
						// is checked as the value 0.
						result = Validate.FloatTxtField(_ratedAmps, _readMotorNameplate.rated_amps.range.min, _readMotorNameplate.rated_amps.range.max);
						if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.RatedAmprs; }
						else { _isInvalid |= EnumIsInvalid.RatedAmprs; }
					}
					break;

				case "RatedPowerStr":
					if (_readMotorNameplate != null)
					{
						// Both branches validate the watt value truncated to int. For non-SI units
						// the call also gets the reciprocal of the unit's Multiplier and the F3
						// format, the same figures RatedPowerStr and LabelRatedPowerRange use to
						// show power.
						if (SelectedRatedPowerUnit.IsSI_Unit) result = Validate.IntTxtField((int)_ratedPower, _readMotorNameplate.rated_power.range.min, _readMotorNameplate.rated_power.range.max);
						else result = Validate.IntTxtField((int)_ratedPower, _readMotorNameplate.rated_power.range.min, _readMotorNameplate.rated_power.range.max, (1.0f / SelectedRatedPowerUnit.Multiplier), _floatFormatStrForHorsePowerUnits);

						if (String.IsNullOrEmpty(result))
						{
							_isInvalid &= ~EnumIsInvalid.RatedPower;
						}
						else
						{
							_isInvalid |= EnumIsInvalid.RatedPower;
						}
					}
					break;

				case "RatedEfficiencyStr":
                    if (_readMotorNameplate != null)
                    {
                        // Validated in the stored float form, against the device range for
                        // efficiency.
                        result = Validate.FloatTxtField(_ratedEfficiency, _readMotorNameplate.rated_efficiency.range.min, _readMotorNameplate.rated_efficiency.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.RatedEfficiency; }
                        else { _isInvalid |= EnumIsInvalid.RatedEfficiency; }
                    }
                    break;

                case "RatedPowerFactorStr":
                    if (_readMotorNameplate != null)
                    {
                        // Validated in the stored float form, against the device range for power
                        // factor.
                        result = Validate.FloatTxtField(_ratedPowerFactor, _readMotorNameplate.rated_pf.range.min, _readMotorNameplate.rated_pf.range.max);
                        if (String.IsNullOrEmpty(result))  { _isInvalid &= ~EnumIsInvalid.RatedPF;  }
                        else { _isInvalid |= EnumIsInvalid.RatedPF; }
                    }
                    break;

                case "RatedServiceFactorStr":
                    if (_readMotorNameplate != null)
                    {
                        // Validated in the stored float form, against the device range for service
                        // factor.
                        result = Validate.FloatTxtField(_ratedServiceFactor, _readMotorNameplate.rated_sf.range.min, _readMotorNameplate.rated_sf.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.RatedSF; }
                        else { _isInvalid |= EnumIsInvalid.RatedSF; }
                    }
                    break;

				case "RatedRpmStr":
					if (_readMotorNameplate != null)
					{
						// Like voltage, the raw text is validated, so empty or non-numeric text
						// reaches the validator as typed.
						result = Validate.IntTxtField(_ratedRPM, _readMotorNameplate.rated_rpm.range.min, _readMotorNameplate.rated_rpm.range.max);
						if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.RatedRPM; }
						else { _isInvalid |= EnumIsInvalid.RatedRPM; }
					}
					break;

				case "MechanicalPowerLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // Limits are checked only after the first limits read, against the
                        // per-limit ranges the device supplied.
                        result = Validate.IntTxtField(_mechPowerLimit, _readMotorLimits.mechanical_power.range.min, _readMotorLimits.mechanical_power.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitMechPower; }
                        else { _isInvalid |= EnumIsInvalid.LimitMechPower; }
                        // A failed limit gets the error offset and a passing one the neutral
                        // offset, so the label moves as the user types.
                        LabelOffsetMechPower = result == ""? _margin0K : _marginErr;
                    }
                    break;

                case "MechanicalTorqueLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // The same pattern as the power limit: raw text, the device range and a
                        // label offset.
                        result = Validate.IntTxtField(_mechTorqueLimit, _readMotorLimits.mechanical_torque.range.min, _readMotorLimits.mechanical_torque.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitMechTorque; }
                        else { _isInvalid |= EnumIsInvalid.LimitMechTorque; }
                        LabelOffsetMechTorque = result == "" ? _margin0K : _marginErr;
                    }
                    break;

                case "MechanicalSpeedLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // The same pattern as the power limit, for the speed limit.
                        result = Validate.IntTxtField(_mechSpeedLimit, _readMotorLimits.mechanical_speed.range.min, _readMotorLimits.mechanical_speed.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitMechSpeed; }
                        else { _isInvalid |= EnumIsInvalid.LimitMechSpeed; }
                        LabelOffsetMechSpeed = result == "" ? _margin0K : _marginErr;
                    }
                    break;

                case "ElectricalPowerLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // The same pattern as the power limit, for the electrical power limit.
                        result = Validate.IntTxtField(_electricalPowerLimit, _readMotorLimits.electrical_power.range.min, _readMotorLimits.electrical_power.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitElectricalPower; }
                        else { _isInvalid |= EnumIsInvalid.LimitElectricalPower; }
                        LabelOffsetElectrPower = result == "" ? _margin0K : _marginErr;
                    }
                    break;

                case "ElectricalPFLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // The same pattern as the power limit, for the power factor limit.
                        result = Validate.IntTxtField(_electricalPFLimit, _readMotorLimits.electrical_pf.range.min, _readMotorLimits.electrical_pf.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitElectricalPF; }
                        else { _isInvalid |= EnumIsInvalid.LimitElectricalPF; }
                        LabelOffsetElectrPF = result == "" ? _margin0K : _marginErr;
                    }
                    break;

                case "ElectricalUbalDeratingLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // The same pattern as the power limit, for the unbalance derating limit.
                        result = Validate.IntTxtField(_electricalUbalDeratingLimit, _readMotorLimits.electrical_unbalance_derating.range.min, _readMotorLimits.electrical_unbalance_derating.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitElectricalUbalDerating; }
                        else { _isInvalid |= EnumIsInvalid.LimitElectricalUbalDerating; }
                        LabelOffsetElectrUbalDerating = result == "" ? _margin0K : _marginErr;
                    }
                    break;

                case "ElectricalHarmDeratingLimitPercStr":
                    if (_readMotorLimits != null)
                    {
                        // The same pattern as the power limit, for the harmonics derating limit.
                        result = Validate.IntTxtField(_electricalHarmDeratingLimit, _readMotorLimits.electrical_harmonics_derating.range.min, _readMotorLimits.electrical_harmonics_derating.range.max);
                        if (String.IsNullOrEmpty(result)) { _isInvalid &= ~EnumIsInvalid.LimitElectricalHarmDerating; }
                        else { _isInvalid |= EnumIsInvalid.LimitElectricalHarmDerating; }
                        LabelOffsetElectrHarmDerating = result == "" ? _margin0K : _marginErr;
                    }
                    break;

                default:
                    // Every property bound with validation needs a case here; binding a new
                    // validated field without adding one throws.
                    throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
            }
            // Raised after the bit update, so the button reflects this field's new validity.
            RaisePropertyChanged("ApplyButton_IsEnabled");
            Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\t" + "ViewModelTabMotorAnalyze.cs" + "\txaml\t*\t" + GetType().Name + "\t" + "getValidationError\tVAL\t" + DateTime.Now.Ticks.ToString().Substring(7) + "\tProperty: " + propertyName + "\tValidationError: " + result );

            return result;
        }

        #endregion


        public bool MoveFocusOnEnterKey
        {
            get => _moveFocusOnEnterKey;
            set => SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value);
        }

        public bool IsSelectedTab
        {
            get => _isSelectedTab;
            set
            {
                // The decision uses the incoming value before it is stored; deselecting the tab
                // always stops polling.
                if (value && IsExpandedMotorLiveMeter) _updateTimer.Start();
                else { _updateTimer.Stop(); }

                // Focus movement on Enter is active only while this tab is the selected one.
                MoveFocusOnEnterKey = value;
                SetProperty(() => _isSelectedTab == value, () => _isSelectedTab = value);
            }
        }

        /// <summary>
        /// Determines whether this Tab is enabled.
        /// </summary>
        public bool IsEnabled_MotorAnalyze
        {
            // Set true when motor/status succeeds and false when the device reports the feature
            // unsupported.
            get => _isEnabledMotorAnalyzeTAB;
            set => SetProperty(() => _isEnabledMotorAnalyzeTAB == value, () => _isEnabledMotorAnalyzeTAB = value);
        }

        /// <summary>
        /// Determines whether this Tab is visible.
        /// </summary>
        public Visibility Visibility_MotorAnalyze
        {
            // Visible together with the enabled state and Collapsed when unsupported, so the tab
            // takes no space.
            get => _visibilityMotorAnalyzeTAB;
            set => SetProperty(() => _visibilityMotorAnalyzeTAB == value, () => _visibilityMotorAnalyzeTAB = value);
        }

        /// <summary>
        /// Read-only colours for the live-meter rectangles; no change notification is ever raised
        /// for them.
        /// </summary>
        public Brush MotorLiveMeterPowerRectangleColor => _motorLiveMeterPowerRectangleColor;
        public Brush MotorLiveMeterTorqueRectangleColor => _motorLiveMeterTorqueRectangleColor;
        public Brush MotorLiveMeterSpeedRectangleColor => _motorLiveMeterSpeedRectangleColor;
        public Brush MotorLiveMeterEfficiencyRectangleColor => _motorLiveMeterEfficiencyRectangleColor;

        public string MotorLiveMeterPowerValue
        {
            get => _motorLiveMeterPowerValue;
            // Filled by updateMotorVerificationGUI; empty while readings are unavailable.
            set => SetProperty(() => _motorLiveMeterPowerValue == value, () => _motorLiveMeterPowerValue = value);
        }

        public string MotorLiveMeterTorqueValue
        {
            get => _motorLiveMeterTorqueValue;
            set => SetProperty(() => _motorLiveMeterTorqueValue == value, () => _motorLiveMeterTorqueValue = value);
        }

        public string MotorLiveMeterSpeedValue
        {
            get => _motorLiveMeterSpeedValue;
            set => SetProperty(() => _motorLiveMeterSpeedValue == value, () => _motorLiveMeterSpeedValue = value);
        }

        public string MotorLiveMeterEfficiencyValue
        {
            get => _motorLiveMeterEfficiencyValue;
            set => SetProperty(() => _motorLiveMeterEfficiencyValue == value, () => _motorLiveMeterEfficiencyValue = value);
        }

        /// <summary>
        /// All four triangles are set together by updateVerificationStatusTriangle from one error
        /// flag.
        /// </summary>
        public bool IsVisibleMechPowerTriangle
        {
            get => _isVisibleMechPowerTriangle;
            set => SetProperty(() => _isVisibleMechPowerTriangle == value, () => _isVisibleMechPowerTriangle = value);
        }

        public bool IsVisibleMechTorqueTriangle
        {
            get => _isVisibleMechTorqueTriangle;
            set => SetProperty(() => _isVisibleMechTorqueTriangle == value, () => _isVisibleMechTorqueTriangle = value);
        }

        public bool IsVisibleMechSpeedTriangle
        {
            get => _isVisibleMechSpeedTriangle;
            set => SetProperty(() => _isVisibleMechSpeedTriangle == value, () => _isVisibleMechSpeedTriangle = value);
        }

        public bool IsVisibleMechEfficiencyTriangle
        {
            get => _isVisibleMechEfficiencyTriangle;
            set => SetProperty(() => _isVisibleMechEfficiencyTriangle == value, () => _isVisibleMechEfficiencyTriangle = value);
        }

        /// <summary>
        /// Holds the not-available message while the triangle shows and empty text otherwise.
        /// </summary>
        public string MechPowerStatusTooltip
        {
            get => _mechPowerStatusTooltip;
            set => SetProperty(() => _mechPowerStatusTooltip == value, () => _mechPowerStatusTooltip = value);
        }

        public string MechTorqueStatusTooltip
        {
            get => _mechTorqueStatusTooltip;
            set => SetProperty(() => _mechTorqueStatusTooltip == value, () => _mechTorqueStatusTooltip = value);
        }

        public string MechSpeedStatusTooltip
        {
            get => _mechSpeedStatusTooltip;
            set => SetProperty(() => _mechSpeedStatusTooltip == value, () => _mechSpeedStatusTooltip = value);
        }

        public string MechEfficiencyStatusTooltip
        {
            get => _mechEfficiencyStatusTooltip;
            set => SetProperty(() => _mechEfficiencyStatusTooltip == value, () => _mechEfficiencyStatusTooltip = value);
        }

        /// <summary>
        /// Set to the watt or horsepower label on each successful poll, following the stored unit
        /// preference.
        /// </summary>
        public string MotorLiveMeterPowerUnits
        {
            get => _motorLiveMeterPowerUnits;
            set => SetProperty(() => _motorLiveMeterPowerUnits == value, () => _motorLiveMeterPowerUnits = value);
        }

        /// <summary>
        /// Set to the TXT_Nm or TXT_LbFt label on each successful poll.
        /// </summary>
        public string MotorLiveMeterTorqueUnits
        {
            get => _motorLiveMeterTorqueUnits;
            set => SetProperty(() => _motorLiveMeterTorqueUnits == value, () => _motorLiveMeterTorqueUnits = value);
        }

        public string MotorLiveMeterSpeedUnits
        {
            get => _motorLiveMeterSpeedUnits;
            set => SetProperty(() => _motorLiveMeterSpeedUnits == value, () => _motorLiveMeterSpeedUnits = value);
        }

        public string MotorLiveMeterEfficiencyUnits
        {
            get => _motorLiveMeterEfficiencyUnits;
            set => SetProperty(() => _motorLiveMeterEfficiencyUnits == value, () => _motorLiveMeterEfficiencyUnits = value);
        }

        /// <summary>
        /// Compared with the nameplate's vfd flag; the change bit tracks whether the toggle differs
        /// from the device value.
        /// </summary>
        public bool IsVFD
        {
            get => _isVfd;
            set
            {
                // Equal values are ignored, so re-reading an unchanged nameplate raises no
                // notifications.
                if (value != _isVfd)
                {
                    _isVfd = value;
                    if (_readMotorNameplate.vfd.Equals(value)) { _isChanged &= ~EnumIsChanged.Vfd;}
                    else { _isChanged |= EnumIsChanged.Vfd; }
                    RaisePropertyChanged(nameof(IsVFD));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                 }
            }
        }

        /// <summary>
        /// Stores the text as typed and compares it textually with the baseline. For example, with
        /// a baseline of 460, typing 480 sets the RatedVoltage bit and typing 460 again clears it.
        /// </summary>
        public string RatedVoltageStr
        {
            get => _ratedVoltage;
            set
            {
                if (value != _ratedVoltage)
                {
                    _ratedVoltage = value;
                    // Empty text is stored but leaves the change bit as it was; validation decides
                    // whether empty text is accepted.
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorNameplate.rated_voltage.value.ToString())) { _isChanged &= ~EnumIsChanged.RatedVoltage; }
						else { _isChanged |= EnumIsChanged.RatedVoltage; }
                    }
                    RaisePropertyChanged(nameof(RatedVoltageStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string RatedAmpsStr
        {
            // Always shown with two decimals in the captured culture, whatever precision is
            // stored.
            get => _ratedAmps.ToString(_floatFormatString, _currentCulture);
            set
            {
                // NumberStyles.Float with the captured culture means that 12,5 parses as 12.5
                // under a comma-decimal culture. Text that does not parse gives 0, which then goes
                // through the same comparison.
                var parsed = float.TryParse(value, NumberStyles.Float, _currentCulture, out var result);
                // Any difference at all counts. Typing 12.504 stores 12.504 even though the getter
                // then shows 12.50.
                if (Math.Abs(result - _ratedAmps) > 0.0f) 
                {
                    _ratedAmps = result;
                    // An exact float comparison with the device value decides the RatedAmprs bit.
                    if (result.Equals(_readMotorNameplate.rated_amps.value)) { _isChanged &= ~EnumIsChanged.RatedAmprs; }
                    else { _isChanged |= EnumIsChanged.RatedAmprs; }
                    RaisePropertyChanged(nameof(RatedAmpsStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string RatedPowerStr
        {
            get 
            {
                // SI shows whole watts. Otherwise watts are divided by the Multiplier: 7457 W
                // shown in horsepower reads 10.000.
                if (SelectedRatedPowerUnit.IsSI_Unit) return _ratedPower.ToString("F0", _currentCulture);
                else return (_ratedPower / SelectedRatedPowerUnit.Multiplier).ToString(_floatFormatStrForHorsePowerUnits, _currentCulture);
            }
			set
            {
				// Text that does not parse leaves the stored watts unchanged.
				if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var result))
				{
					// Converts the typed figure back to watts: typing 10 in horsepower stores
					// 7456.999.
					if (!SelectedRatedPowerUnit.IsSI_Unit) result = result * SelectedRatedPowerUnit.Multiplier;
                    if (Math.Abs(_ratedPower - result) > 0.0f)
					{
						_ratedPower = result;
						RaisePropertyChanged(nameof(RatedPowerStr));
					}
				}
                // This check runs on every set, even when parsing failed. The stored watts are
                // truncated before the comparison, so 7456.999 compares as 7456 against the
                // device's integer value.
                if (_readMotorNameplate.rated_power != null)
                {
					if (_readMotorNameplate.rated_power.value.Equals((int)_ratedPower)) { _isChanged &= ~EnumIsChanged.RatedPower; }
					else { _isChanged |= EnumIsChanged.RatedPower; }
					RaisePropertyChanged("ApplyButton_IsEnabled");
                }
			}
        }

        public string RatedEfficiencyStr
        {
            // Two decimals in the captured culture, like the other float fields.
            get => _ratedEfficiency.ToString(_floatFormatString, _currentCulture);
            set
            {
                var parsed = float.TryParse(value, NumberStyles.Float, _currentCulture, out var result);
                // Any nonzero difference stores the new value and re-evaluates the change bit
                // against the device efficiency.
                if (Math.Abs(result - _ratedEfficiency) > 0.0f) 
                {
                    _ratedEfficiency = result;
                    if (result.Equals(_readMotorNameplate.rated_efficiency.value)) { _isChanged &= ~EnumIsChanged.RatedEfficiency; }
                    else { _isChanged |= EnumIsChanged.RatedEfficiency; }
                    RaisePropertyChanged(nameof(RatedEfficiencyStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string RatedPowerFactorStr
        {
            get => _ratedPowerFactor.ToString(_floatFormatString, _currentCulture);
            set
            {
                var parsed = float.TryParse(value, NumberStyles.Float, _currentCulture, out var result);
                // The same parse-and-compare scheme as RatedAmpsStr, against the device power
                // factor.
                if (Math.Abs(result - _ratedPowerFactor) > 0.0f) 
                {
                    _ratedPowerFactor = result;
                    if (result.Equals(_readMotorNameplate.rated_pf.value)) { _isChanged &= ~EnumIsChanged.RatedPF; }
                    else { _isChanged |= EnumIsChanged.RatedPF; }
                    RaisePropertyChanged(nameof(RatedPowerFactorStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string RatedServiceFactorStr
        {
            get => _ratedServiceFactor.ToString(_floatFormatString, _currentCulture);
            set
            {
                var parsed = float.TryParse(value, NumberStyles.Float, _currentCulture, out var result);
                // The same parse-and-compare scheme as RatedAmpsStr, against the device service
                // factor.
                if (Math.Abs(result - _ratedServiceFactor) > 0.0f) 
                {
                    _ratedServiceFactor = result;
                    if (result.Equals(_readMotorNameplate.rated_sf.value)) { _isChanged &= ~EnumIsChanged.RatedSF; }
                    else { _isChanged |= EnumIsChanged.RatedSF; }
                    RaisePropertyChanged(nameof(RatedServiceFactorStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string RatedRpmStr
        {
            get => _ratedRPM;
            set
            {
                // Like RatedVoltageStr, the text is compared textually with the device value, and
                // empty text keeps the previous bit.
                if (value != _ratedRPM)
                {
                    _ratedRPM = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorNameplate.rated_rpm.value.ToString())) { _isChanged &= ~EnumIsChanged.RatedRPM; }
						else { _isChanged |= EnumIsChanged.RatedRPM; }
                    }
                    RaisePropertyChanged(nameof(RatedRpmStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Option lists rebuilt from the nameplate on every read; RatedPowerUnit_Collection is
        /// filled once, in the constructor.
        /// </summary>
        public ObservableCollection<ComboBoxItemInt> RatedFrequency_Collection { get; set; }
        public ObservableCollection<ComboBoxItemString> NemaDesignCode_Collection { get; set; }
        public ObservableCollection<ComboBoxItemString> Transmission_Collection { get; set; }
        public ObservableCollection<ComboBoxItemString> DrivenLoad_Collection { get; set; }
        public ObservableCollection<ComboBoxItemUnits> RatedPowerUnit_Collection { get; set; }
        public ComboBoxItemInt SelectedRatedFrequency
        {
            get => _selectedRatedFrequency;
            set
            {
                // This compares references, so each item from a freshly rebuilt collection passes
                // and its bit is recomputed against the new baseline.
                if (_selectedRatedFrequency != value)
                {
                    _selectedRatedFrequency = value;
                    // The item's Value is compared with the device frequency; choosing the
                    // device's own option clears the RatedFreq bit.
                    if (value.Value.Equals(_readMotorNameplate.rated_frequency.value)) { _isChanged &= ~EnumIsChanged.RatedFreq; }
                    else { _isChanged |= EnumIsChanged.RatedFreq; }
                    RaisePropertyChanged(nameof(SelectedRatedFrequency));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public ComboBoxItemString SelectedNemaDesignCode
        {
            get => _selectedNemaDesignCode;
            set
            {
                if (_selectedNemaDesignCode != value)
                {
                    _selectedNemaDesignCode = value;
                    // Design codes are compared by their raw option string, not by the localized
                    // display text.
                    if (value.Value.Equals(_readMotorNameplate.nema_design_code.value)) { _isChanged &= ~EnumIsChanged.NemaDesignCode; }
                    else { _isChanged |= EnumIsChanged.NemaDesignCode; }
                    RaisePropertyChanged(nameof(SelectedNemaDesignCode));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public ComboBoxItemString SelectedTransmission
        {
            get => _selectedTransmission;
            set
            {
                if (_selectedTransmission != value)
                {
                    _selectedTransmission = value;
					// Compared by the raw option string, like the design code.
					if (value.Value.Equals(_readMotorNameplate.transmission.value)) { _isChanged &= ~EnumIsChanged.Transmission; }
					else { _isChanged |= EnumIsChanged.Transmission; }
                    RaisePropertyChanged(nameof(SelectedTransmission));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public ComboBoxItemString SelectedDrivenLoad
        {
            get => _selectedDrivenLoad;
            set
            {
                if (_selectedDrivenLoad != value)
                {
                    _selectedDrivenLoad = value;
					// Compared by the raw option string, like the design code.
					if (value.Value.Equals(_readMotorNameplate.driven_load.value)) { _isChanged &= ~EnumIsChanged.DrivenLoad; }
					else { _isChanged |= EnumIsChanged.DrivenLoad; }
					RaisePropertyChanged(nameof(SelectedDrivenLoad));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public ComboBoxItemUnits SelectedRatedPowerUnit
        {
            get => _selectedPowerUnit;
            set
            {
                // Switching units changes only how power is displayed. The stored watts stay the
                // same, so no change bit is touched.
                if (_selectedPowerUnit != value)
                {
                    _selectedPowerUnit = value;
                    // The preference is stored at once; updateMotorVerificationGUI reads this flag
                    // to pick the live power units.
                    AppGlobalSettings.AppRegistryEntries.DisplaySiUnitsForMotorPower = _selectedPowerUnit.IsSI_Unit;
                    RaisePropertyChanged(nameof(SelectedRatedPowerUnit));
                    // Both power texts are re-read so they are converted into the new unit.
                    RaisePropertyChanged(nameof(RatedPowerStr));
                    RaisePropertyChanged(nameof(LabelRatedPowerRange));
                }
            }
        }

        public string LabelRatedVoltageRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                // Produces text such as "( Min: 100   Max: 600 )" from the device range, with
                // localized Min and Max words.
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  _readMotorNameplate.rated_voltage.range.min.ToString() + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + _readMotorNameplate.rated_voltage.range.max.ToString() + " )";
            }
        }

        public string LabelRatedAmpsRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                // The float range is formatted with two decimals in the captured culture.
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  _readMotorNameplate.rated_amps.range.min.ToString(_floatFormatString, _currentCulture) + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + _readMotorNameplate.rated_amps.range.max.ToString(_floatFormatString, _currentCulture) + " )";
            }
        }

        public string LabelRatedPowerRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                string floatFormat;
                // Whole watts for SI. Three decimals otherwise, matching RatedPowerStr.
                if (SelectedRatedPowerUnit.IsSI_Unit) floatFormat = "F0";
                else floatFormat = _floatFormatStrForHorsePowerUnits;
                // Divides by the Multiplier in both cases; SI has a Multiplier of 1. A maximum of
                // 7457 W reads 7457 in watts and 10.000 in horsepower.
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  (_readMotorNameplate.rated_power.range.min / SelectedRatedPowerUnit.Multiplier).ToString(floatFormat, _currentCulture) + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + (_readMotorNameplate.rated_power.range.max / SelectedRatedPowerUnit.Multiplier).ToString(floatFormat, _currentCulture) + " )";
            }
        }

        public string LabelRatedEfficiencyRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  _readMotorNameplate.rated_efficiency.range.min.ToString(_floatFormatString, _currentCulture) + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + _readMotorNameplate.rated_efficiency.range.max.ToString(_floatFormatString, _currentCulture) + " )";
            }
        }

        public string LabelRatedPFRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  _readMotorNameplate.rated_pf.range.min.ToString(_floatFormatString, _currentCulture) + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + _readMotorNameplate.rated_pf.range.max.ToString(_floatFormatString, _currentCulture) + " )";
            }
        }

        public string LabelRatedSFRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  _readMotorNameplate.rated_sf.range.min.ToString(_floatFormatString, _currentCulture) + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + _readMotorNameplate.rated_sf.range.max.ToString(_floatFormatString, _currentCulture) + " )";
            }
        }

        public string LabelRatedRpmRange
        {
            get
            {
                if (_readMotorNameplate == null) return string.Empty;
                // Integer range, formatted without a culture argument like the voltage range.
                return "( " + LocalizationProvider.GetString("TXT_Min") + ": " +  _readMotorNameplate.rated_rpm.range.min.ToString() + "   " + LocalizationProvider.GetString("TXT_Max") + ": " + _readMotorNameplate.rated_rpm.range.max.ToString() + " )";
            }
        }

        public string MechanicalPowerLimitPercStr
        {
            get => _mechPowerLimit;
            set
            {
                // Every limit setter follows the RatedVoltageStr pattern: raw text, textual
                // comparison with the device value, and empty text keeps the bit.
                if (value != _mechPowerLimit)
                {
                    _mechPowerLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.mechanical_power.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitMechPower; }
						else { _isChanged |= EnumIsChanged.LimitMechPower; }
                    }
                    RaisePropertyChanged(nameof(MechanicalPowerLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }        
        
        public string MechanicalTorqueLimitPercStr
        {
            get => _mechTorqueLimit;
            set
            {
                if (value != _mechTorqueLimit)
                {
                    _mechTorqueLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.mechanical_torque.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitMechTorque; }
						else { _isChanged |= EnumIsChanged.LimitMechTorque; }
                    }
                    RaisePropertyChanged(nameof(MechanicalTorqueLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }        
        
        public string MechanicalSpeedLimitPercStr
        {
            get => _mechSpeedLimit;
            set
            {
                if (value != _mechSpeedLimit)
                {
                    _mechSpeedLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.mechanical_speed.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitMechSpeed; }
						else { _isChanged |= EnumIsChanged.LimitMechSpeed; }
                    }
                    RaisePropertyChanged(nameof(MechanicalSpeedLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }        
        
        public string ElectricalPowerLimitPercStr
        {
            get => _electricalPowerLimit;
            set
            {
                if (value != _electricalPowerLimit)
                {
                    _electricalPowerLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.electrical_power.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitElectricalPower; }
						else { _isChanged |= EnumIsChanged.LimitElectricalPower; }
                    }
                    RaisePropertyChanged(nameof(ElectricalPowerLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }        
        
        public string ElectricalPFLimitPercStr
        {
            get => _electricalPFLimit;
            set
            {
                if (value != _electricalPFLimit)
                {
                    _electricalPFLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.electrical_pf.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitElectricalPF; }
						else { _isChanged |= EnumIsChanged.LimitElectricalPF; }
                    }
                    RaisePropertyChanged(nameof(ElectricalPFLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }        
        
        public string ElectricalUbalDeratingLimitPercStr
        {
            get => _electricalUbalDeratingLimit;
            set
            {
                if (value != _electricalUbalDeratingLimit)
                {
                    _electricalUbalDeratingLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.electrical_unbalance_derating.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitElectricalUbalDerating; }
						else { _isChanged |= EnumIsChanged.LimitElectricalUbalDerating; }
                    }
                    RaisePropertyChanged(nameof(ElectricalUbalDeratingLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }        
        
        public string ElectricalHarmDeratingLimitPercStr
        {
            get => _electricalHarmDeratingLimit;
            set
            {
                if (value != _electricalHarmDeratingLimit)
                {
                    _electricalHarmDeratingLimit = value;
                    if (!String.IsNullOrEmpty(value))
                    {
						if (value.Equals(_readMotorLimits.electrical_harmonics_derating.value.ToString())) { _isChanged &= ~EnumIsChanged.LimitElectricalHarmDerating; }
						else { _isChanged |= EnumIsChanged.LimitElectricalHarmDerating; }
                    }
                    RaisePropertyChanged(nameof(ElectricalHarmDeratingLimitPercStr));
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string LabelOffsetMechPower
        {
            get => _labelOffsetMechPower;
            // Bound as a margin string; written only by getValidationError.
            set => SetProperty(() => _labelOffsetMechPower == value, () => _labelOffsetMechPower = value);
        }

        public string LabelOffsetMechTorque
        {
            get => _labelOffsetMechTorque;
            set => SetProperty(() => _labelOffsetMechTorque == value, () => _labelOffsetMechTorque = value);
        }

        public string LabelOffsetMechSpeed
        {
            get => _labelOffsetMechSpeed;
            set => SetProperty(() => _labelOffsetMechSpeed == value, () => _labelOffsetMechSpeed = value);
        }

        public string LabelOffsetElectrPower
        {
            get => _labelOffsetElectrPower;
            set => SetProperty(() => _labelOffsetElectrPower == value, () => _labelOffsetElectrPower = value);
        }

        public string LabelOffsetElectrPF
        {
            get => _labelOffsetElectrPF;
            set => SetProperty(() => _labelOffsetElectrPF == value, () => _labelOffsetElectrPF = value);
        }

        public string LabelOffsetElectrUbalDerating
        {
            get => _labelOffsetElectrUbalDerating;
            set => SetProperty(() => _labelOffsetElectrUbalDerating == value, () => _labelOffsetElectrUbalDerating = value);
        }

        public string LabelOffsetElectrHarmDerating
        {
            get => _labelOffsetElectrHarmDerating;
            set => SetProperty(() => _labelOffsetElectrHarmDerating == value, () => _labelOffsetElectrHarmDerating = value);
        }

        #endregion


        /// <summary>
        /// Disable the update of motor analyzer readings
        /// </summary>
        public void StopUpdateMotorVerification()
        {
            // The null-conditional guard allows the call even if the timer was never created.
            _updateTimer?.Stop();
        }

        /// <summary>
        /// Reads whether motor analysis is supported and, if so, loads the nameplate and limits.
        /// </summary>
        private async void getMotorAnalyzeStatus()
        {
            // When the connection is disabled nothing is sent, and the tab keeps its current
            // enabled and visible state.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                // A GET of motor/status with no body. The caller's name is passed along with the
                // request.
                Task<ConnectionCommandResult> taskGetMotorStatus = _connection.SendCommand(
                    "motor/status",
                    ENUM_HttpMethod.GET,
                    null,
                    ENUM_ContentType.JSON,
                    false,
                    nameof(getMotorAnalyzeStatus));

                await taskGetMotorStatus;
                ConnectionCommandResult result = taskGetMotorStatus.Result;

                // Success means the device supports motor analysis, so the tab is shown and both
                // data sets are fetched.
                if (result.Success)
                {
                    IsEnabled_MotorAnalyze = true;
                    Visibility_MotorAnalyze = Visibility.Visible;

                    // Both calls are async void and are not awaited, so the nameplate and limits
                    // requests run side by side and may finish in either order.
                    getMotorNameplate();
                    getMotorLimits();
                }
                else
                {
                    // The failure body is read as an ErrorMessage; a body that does not
                    // deserialize lands in the catch below.
                    ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    // Response from tool...
                    if (err.error_code.Equals("invalid_request") || err.error_code.Equals("not_implemented"))
                    {
                        // These two error codes mean the feature is absent, so the tab is hidden
                        // instead of showing an error.
                        IsEnabled_MotorAnalyze = false;
                        Visibility_MotorAnalyze = Visibility.Collapsed;
                    }
                    else
                    {
                        Messages.Show(err, "WCAP_GetMotorStatus", false, result.FormatedJsonReturnedContent, nameof(getMotorAnalyzeStatus));
                    }
                }
            }
            catch (Exception e)
            {
                // Network or JSON failures are reported in a message box and leave the tab state
                // unchanged.
                Messages.Show(e, "WCAP_GetMotorStatus", false, null, nameof(getMotorAnalyzeStatus));
            }
        }

        /// <summary>
        /// Reads the live motor readings.
        /// </summary>
        private async void getMotorVerificationData()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                // The timer calls this once per second while polling is active.
                Task<ConnectionCommandResult> taskGetMotorReadings = _connection.SendCommand(
                    "motor/verification",
                    ENUM_HttpMethod.GET,
                    null,
                    ENUM_ContentType.JSON,
                    false,
                    nameof(getMotorVerificationData));

                await taskGetMotorReadings;
                ConnectionCommandResult result = taskGetMotorReadings.Result;

                // Starts pessimistic: only a successful reply that deserializes to a non-null
                // object clears it.
                bool isError = true;

                if (result.Success)
                {
                    // The new readings replace the previous ones outright.
                    _readMotorVerification = JsonSerializer.Deserialize<MotorVerification>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    if (_readMotorVerification != null) isError = false;

                }
                else
                {
                    ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    // Tool does not support the attribute.
                    if (err.error_code.Equals("invalid_request") || err.error_code.Equals("not_implemented"))
                    {
                        // Unsupported readings clear the stored data. isError stays true, so the
                        // meters are blanked and the triangles shown.
                        _readMotorVerification = null;
                    }
                    else
                    {
                        Messages.Show(err, "WCAP_GetMotorVerification", false, result.FormatedJsonReturnedContent, nameof(getMotorVerificationData));
                    }
                }
                
                // Both updates run for every reply that was read, including failures that showed a
                // message.
                updateMotorVerificationGUI(isError);
                updateVerificationStatusTriangle(isError);
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetMotorVerification", false, null, nameof(getMotorVerificationData));
            }
        }

        /// <summary>
        /// One flag drives all four triangles and tooltips, since one request delivers all four
        /// readings.
        /// </summary>
        private void updateVerificationStatusTriangle(bool isError)
        {
            IsVisibleMechPowerTriangle = isError;
            IsVisibleMechTorqueTriangle = isError;
            IsVisibleMechSpeedTriangle = isError;
            IsVisibleMechEfficiencyTriangle = isError;

            if (isError)
            {
                MechPowerStatusTooltip = _motorLiveMeterError;
                MechTorqueStatusTooltip = _motorLiveMeterError;
                MechSpeedStatusTooltip = _motorLiveMeterError;
                MechEfficiencyStatusTooltip = _motorLiveMeterError;
            }
            else
            {
                MechPowerStatusTooltip = string.Empty;
                MechTorqueStatusTooltip = string.Empty;
                MechSpeedStatusTooltip = string.Empty;
                MechEfficiencyStatusTooltip = string.Empty;
            }
        }

        /// <summary>
        /// Reads the motor nameplate.
        /// </summary>
        private async void getMotorNameplate()
        {
            // The same guard as the status read: nothing is sent while the connection is disabled.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                Task<ConnectionCommandResult> taskGetMotorNameplate = _connection.SendCommand(
                    "motor/nameplate",
                    ENUM_HttpMethod.GET,
                    null,
                    ENUM_ContentType.JSON,
                    false,
                    nameof(getMotorNameplate));

                await taskGetMotorNameplate;
                ConnectionCommandResult result = taskGetMotorNameplate.Result;

                if (result.Success)
                {
                    // The reply becomes the new baseline, and updateMotorNameplateGUI then
                    // overwrites every edited nameplate field with it.
                    _readMotorNameplate = JsonSerializer.Deserialize<MotorNameplate>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateMotorNameplateGUI();
                }
                else
                {
                    // Unlike the status read, every error code is shown here; there is no
                    // unsupported case.
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetMotorNameplate", false, result.FormatedJsonReturnedContent, nameof(getMotorNameplate));
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetMotorNameplate", false, null, nameof(getMotorNameplate));
            }
        }

        /// <summary>
        /// Reads the motor limits.
        /// </summary>
        private async void getMotorLimits()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                Task<ConnectionCommandResult> taskGetMotorLimits = _connection.SendCommand(
                    "motor/limits",
                    ENUM_HttpMethod.GET,
                    null,
                    ENUM_ContentType.JSON,
                    false,
                    nameof(getMotorLimits));

                await taskGetMotorLimits;
                ConnectionCommandResult result = taskGetMotorLimits.Result;

                if (result.Success)
                {
                    // The reply becomes the new limits baseline, and the limit fields are
                    // rewritten from it.
                    _readMotorLimits = JsonSerializer.Deserialize<MotorLimits>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateMotorLimitsGUI();
                }
                else
                {
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetMotorLimits", false, result.FormatedJsonReturnedContent, nameof(getMotorLimits));
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetMotorLimits", false, null, nameof(getMotorLimits));
            }
        }

        /// <summary>
        /// Sends the command to update the motor configuration.
        /// </summary>
        private async void sendMotorNameplate()
        {
            // Skipped entirely while the connection is disabled, leaving the change bits set.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                
                // A fresh object with only the values filled; the ranges and options read from the
                // device are not sent back.
                MotorNameplate toSend = new MotorNameplate();
                toSend.rated_voltage = new RatedIntValue();
                // Text that does not parse gives 0. ApplyCommand runs this only while no invalid
                // bit is set.
                Int32.TryParse(RatedVoltageStr, out int iTemp);
                toSend.rated_voltage.value = iTemp;
                toSend.rated_amps = new RatedFloatValue();
                toSend.rated_amps.value = _ratedAmps;
                toSend.rated_power = new RatedIntValue();
                // Watts are truncated: 7456.999 is sent as 7456.
                toSend.rated_power.value = (int)_ratedPower;
                toSend.rated_efficiency = new RatedFloatValue();
                toSend.rated_efficiency.value = _ratedEfficiency;
                toSend.rated_pf = new RatedFloatValue();
                toSend.rated_pf.value = _ratedPowerFactor;
                toSend.rated_sf = new RatedFloatValue();
                toSend.rated_sf.value = _ratedServiceFactor;
                toSend.rated_rpm = new RatedIntValue();
                Int32.TryParse(RatedRpmStr, out iTemp);
                toSend.rated_rpm.value = iTemp;
                toSend.rated_frequency = new ValueAndOptionsIntList();
                // The selected combo items must be set; updateMotorNameplateGUI selects them when
                // the device value matches an option.
                toSend.rated_frequency.value = SelectedRatedFrequency.Value;
                toSend.nema_design_code = new ValueAndOptionsStrList();
                toSend.nema_design_code.value = SelectedNemaDesignCode.Value;
                toSend.transmission = new ValueAndOptionsStrList();
                toSend.transmission.value = SelectedTransmission.Value;
                toSend.vfd = IsVFD;
                toSend.driven_load = new ValueAndOptionsStrList();
                toSend.driven_load.value = SelectedDrivenLoad.Value;

                // Serialized once, so every retry sends exactly the same body.
                String jsonBody = JsonSerializer.Serialize(toSend);

                bool askToRetry = true;
                // Repeats the PUT until it succeeds or the error dialog's answer ends the loop.
                while (askToRetry)
                {
                    Task<ConnectionCommandResult> taskMotorNameplate = _connection.SendCommand(
                        "motor/nameplate",
                        ENUM_HttpMethod.PUT,
                        jsonBody,
                        ENUM_ContentType.JSON,
                        false,
                        nameof(sendMotorNameplate));

                    await taskMotorNameplate;
                    ConnectionCommandResult result = taskMotorNameplate.Result;

                    if (result.Success)
                    {
                        askToRetry = false;
                        // The device's reply, not the sent body, becomes the new baseline, so the
                        // fields show what the device accepted and the change bits are recomputed.
                        _readMotorNameplate = JsonSerializer.Deserialize<MotorNameplate>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updateMotorNameplateGUI();
                    }
                    else
                    {
                        // Show is called with retry allowed, and its bool result decides whether
                        // the loop sends again.
                        askToRetry = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SendMotorConfig", true, result.FormatedJsonReturnedContent, nameof(sendMotorNameplate));
                    }
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SendMotorConfig", false, null, nameof(sendMotorNameplate));
            }
        }

        /// <summary>
        /// Sends the command to update the motor limits.
        /// </summary>
        private async void sendMotorLimits()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                // Every limit is sent, changed or not, each parsed from its current text.
                MotorLimits toSend = new MotorLimits();
                toSend.mechanical_power = new RatedIntValue();
                // Unparsable text gives 0; ApplyCommand runs this only while no invalid bit is
                // set.
                Int32.TryParse(MechanicalPowerLimitPercStr, out int iTemp);
                toSend.mechanical_power.value = iTemp;
                toSend.mechanical_torque = new RatedIntValue();
                Int32.TryParse(MechanicalTorqueLimitPercStr, out iTemp);
                toSend.mechanical_torque.value = iTemp;
                toSend.mechanical_speed = new RatedIntValue();
                Int32.TryParse(MechanicalSpeedLimitPercStr, out iTemp);
                toSend.mechanical_speed.value = iTemp;
                toSend.electrical_power = new RatedIntValue();
                Int32.TryParse(ElectricalPowerLimitPercStr, out iTemp);
                toSend.electrical_power.value = iTemp;
                toSend.electrical_pf = new RatedIntValue();
                Int32.TryParse(ElectricalPFLimitPercStr, out iTemp);
                toSend.electrical_pf.value = iTemp;
                toSend.electrical_unbalance_derating = new RatedIntValue();
                Int32.TryParse(ElectricalUbalDeratingLimitPercStr, out iTemp);
                toSend.electrical_unbalance_derating.value = iTemp;
                toSend.electrical_harmonics_derating = new RatedIntValue();
                Int32.TryParse(ElectricalHarmDeratingLimitPercStr, out iTemp);
                toSend.electrical_harmonics_derating.value = iTemp;

                // Serialized once, before the retry loop.
                String jsonBody = JsonSerializer.Serialize(toSend);

                bool askToRetry = true;
                while (askToRetry)
                {
                    Task<ConnectionCommandResult> taskMotorLimits = _connection.SendCommand(
                        "motor/limits",
                        ENUM_HttpMethod.PUT,
                        jsonBody,
                        ENUM_ContentType.JSON,
                        false,
                        nameof(sendMotorLimits));

                    await taskMotorLimits;
                    ConnectionCommandResult result = taskMotorLimits.Result;

                    if (result.Success)
                    {
                        askToRetry = false;
                        // The reply becomes the new limits baseline and the limit fields are
                        // refreshed from it.
                        _readMotorLimits = JsonSerializer.Deserialize<MotorLimits>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updateMotorLimitsGUI();
                    }
                    else
                    {
                        // The same retry dialog as the nameplate send, under the same caption key.
                        askToRetry = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SendMotorConfig", true, result.FormatedJsonReturnedContent, nameof(sendMotorLimits));
                    }
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SendMotorConfig", false, null, nameof(sendMotorLimits));
            }
        }

        /// <summary>
        /// Fills the four live meters from _readMotorVerification, or blanks every value and unit
        /// when isError is set.
        /// </summary>
        private void updateMotorVerificationGUI(bool isError)
        {
            if (isError)
            {
                MotorLiveMeterPowerValue = string.Empty;
                MotorLiveMeterTorqueValue = string.Empty;
                MotorLiveMeterSpeedValue = string.Empty;
                MotorLiveMeterEfficiencyValue = string.Empty;
                MotorLiveMeterPowerUnits = string.Empty;
                MotorLiveMeterTorqueUnits = string.Empty;
                MotorLiveMeterSpeedUnits = string.Empty;
                MotorLiveMeterEfficiencyUnits = string.Empty;
            }
            else
            {
                // Branches on the stored preference. SelectedRatedPowerUnit's setter keeps that
                // preference and the selected unit in sync, so the divisor below matches.
                if (AppGlobalSettings.AppRegistryEntries.DisplaySiUnitsForMotorPower)
                {
                    // SI values are shown with default formatting rather than a fixed number of
                    // decimals.
                    MotorLiveMeterPowerValue = _readMotorVerification.mechanical_power.ToString();
                    MotorLiveMeterTorqueValue = _readMotorVerification.mechanical_torque.ToString();
                    MotorLiveMeterPowerUnits = LocalizationProvider.GetString("TXT_W");
                    MotorLiveMeterTorqueUnits = LocalizationProvider.GetString("TXT_Nm");
                }
                else
                {
                    // For example, 7457 W reads 10.000 with the TXT_Hp label, and a torque of
                    // 13.558179483314 reads 10.000 after dividing by _torqueMultiplier.
                    MotorLiveMeterPowerValue = (_readMotorVerification.mechanical_power / SelectedRatedPowerUnit.Multiplier).ToString(_floatFormatStrForHorsePowerUnits, _currentCulture);
                    MotorLiveMeterTorqueValue = (_readMotorVerification.mechanical_torque / _torqueMultiplier).ToString(_floatFormatStrForHorsePowerUnits, _currentCulture);
                    MotorLiveMeterPowerUnits = LocalizationProvider.GetString("TXT_Hp");
                    MotorLiveMeterTorqueUnits = LocalizationProvider.GetString("TXT_LbFt");
                }

                // Speed and efficiency do not depend on the unit choice; efficiency is shown with
                // two decimals.
                MotorLiveMeterSpeedValue = _readMotorVerification.mechanical_speed.ToString();
                MotorLiveMeterEfficiencyValue = _readMotorVerification.mechanical_efficiency.ToString(_floatFormatString, _currentCulture);
                MotorLiveMeterSpeedUnits = LocalizationProvider.GetString("TXT_Rpm");
                MotorLiveMeterEfficiencyUnits = "%";
            }
        }

        /// <summary>
        /// Updates all properties on the GUI that use MotorLimits to populate.
        /// </summary>
        private void updateMotorLimitsGUI()
        {
            // The limit bits are cleared first, since the setters skip text that is already equal;
            // any field whose text differs is then recomputed against the new baseline.
            _isChanged &= ~(EnumIsChanged.LimitMechPower | EnumIsChanged.LimitMechTorque | EnumIsChanged.LimitMechSpeed
                            | EnumIsChanged.LimitElectricalPower | EnumIsChanged.LimitElectricalPF
                            | EnumIsChanged.LimitElectricalUbalDerating | EnumIsChanged.LimitElectricalHarmDerating);
            MechanicalPowerLimitPercStr = _readMotorLimits.mechanical_power.value.ToString();
            MechanicalTorqueLimitPercStr = _readMotorLimits.mechanical_torque.value.ToString();
            MechanicalSpeedLimitPercStr = _readMotorLimits.mechanical_speed.value.ToString();
            ElectricalPowerLimitPercStr = _readMotorLimits.electrical_power.value.ToString();
            ElectricalPFLimitPercStr = _readMotorLimits.electrical_pf.value.ToString();
            ElectricalUbalDeratingLimitPercStr = _readMotorLimits.electrical_unbalance_derating.value.ToString();
            ElectricalHarmDeratingLimitPercStr = _readMotorLimits.electrical_harmonics_derating.value.ToString();
            // Raised once more after all seven setters, so the button reflects the final bit state
            // even when no setter ran.
            RaisePropertyChanged("ApplyButton_IsEnabled");
        }

        /// <summary>
        /// Updates all properties on the GUI that use MotorNameplate to populate GUI.
        /// </summary>
        private void updateMotorNameplateGUI()
        {
            // The bits of the typed fields are cleared first, since the setters skip equal values;
            // setters that do run recompute their bit. Amps and similar fields go through a
            // format-and-parse round trip at two decimals, so a value with more decimals may stay
            // marked changed.
            _isChanged &= ~(EnumIsChanged.RatedVoltage | EnumIsChanged.RatedAmprs | EnumIsChanged.RatedPower
                            | EnumIsChanged.RatedEfficiency | EnumIsChanged.RatedPF | EnumIsChanged.RatedSF
                            | EnumIsChanged.RatedRPM | EnumIsChanged.Vfd);
            RatedVoltageStr = _readMotorNameplate.rated_voltage.value.ToString();
            RatedAmpsStr = _readMotorNameplate.rated_amps.value.ToString(_floatFormatString, _currentCulture);
            // Set directly because RatedPowerStr's setter would treat the watt value as horsepower
            // when imperial units are selected. The RatedPower changed bit is therefore cleared
            // with the others above.
            _ratedPower = _readMotorNameplate.rated_power.value;
            RaisePropertyChanged(nameof(RatedPowerStr));
            RatedEfficiencyStr = _readMotorNameplate.rated_efficiency.value.ToString(_floatFormatString, _currentCulture);
            RatedPowerFactorStr = _readMotorNameplate.rated_pf.value.ToString(_floatFormatString, _currentCulture);
            RatedServiceFactorStr = _readMotorNameplate.rated_sf.value.ToString(_floatFormatString, _currentCulture);
            RatedRpmStr = _readMotorNameplate.rated_rpm.value.ToString();
            // The setter compares the value with the new baseline, so the Vfd bit ends up cleared.
            IsVFD = _readMotorNameplate.vfd;

            // Each list is rebuilt from the device's options. Selecting the matching new item runs
            // its setter against the new baseline, which clears that field's bit. If no option
            // matches, the selection is left as it was.
            RatedFrequency_Collection.Clear();
            foreach (var item in _readMotorNameplate.rated_frequency.options)
            {
                // The display text is the frequency without decimals plus the localized Hz label;
                // the Value keeps the number.
                var frequency = new ComboBoxItemInt(item.ToString("F0") + " " + LocalizationProvider.GetString("TXT_Hz"), item);
                RatedFrequency_Collection.Add(frequency);
                if (_readMotorNameplate.rated_frequency.value.Equals(item)) SelectedRatedFrequency = frequency;
            }

            NemaDesignCode_Collection.Clear();
            int index = 0;
            foreach (var item in _readMotorNameplate.nema_design_code.options)
            {
                // Option strings are looked up as MOT_ resource keys. An empty lookup falls back
                // to the raw option text.
                string strTmp = LocalizationProvider.GetString("MOT_" + item);
                if (String.IsNullOrEmpty(strTmp)) strTmp = item;
                // The index records each option's position in the device's list.
                var nemaDesignCode = new ComboBoxItemString(strTmp, item, index++);
                NemaDesignCode_Collection.Add(nemaDesignCode);
                if (_readMotorNameplate.nema_design_code.value.Equals(item)) SelectedNemaDesignCode = nemaDesignCode;
            }

            Transmission_Collection.Clear();
            index = 0;
            foreach (var item in _readMotorNameplate.transmission.options)
            {
                string strTmp = LocalizationProvider.GetString("MOT_" + item);
                if (String.IsNullOrEmpty(strTmp)) strTmp = item;
                var transmission = new ComboBoxItemString(strTmp, item, index++);
                Transmission_Collection.Add(transmission);
                if (_readMotorNameplate.transmission.value.Equals(item)) SelectedTransmission = transmission;
            }

            DrivenLoad_Collection.Clear();
            index = 0;
            foreach (var item in _readMotorNameplate.driven_load.options)
            {
                string strTmp = LocalizationProvider.GetString("MOT_" + item);
                if (String.IsNullOrEmpty(strTmp)) strTmp = item;
                var drivenLoad = new ComboBoxItemString(strTmp, item, index++);
                DrivenLoad_Collection.Add(drivenLoad);
                if (_readMotorNameplate.driven_load.value.Equals(item)) SelectedDrivenLoad = drivenLoad;
            }

            // The range labels depend on the new baseline, so all seven are re-read.
            updateRangeLabels();
            RaisePropertyChanged("ApplyButton_IsEnabled");
        }

        private void updateRangeLabels()
        {
            RaisePropertyChanged(nameof(LabelRatedVoltageRange));
            RaisePropertyChanged(nameof(LabelRatedAmpsRange));
            RaisePropertyChanged(nameof(LabelRatedPowerRange));
            RaisePropertyChanged(nameof(LabelRatedEfficiencyRange));
            RaisePropertyChanged(nameof(LabelRatedPFRange));
            RaisePropertyChanged(nameof(LabelRatedSFRange));
            RaisePropertyChanged(nameof(LabelRatedRpmRange));
        }

        /// <summary>
        /// Timer tick: starts one live-readings request and returns without waiting for it.
        /// </summary>
        private void updateVerificationReadings(Object sender, EventArgs e) 
        { 
            getMotorVerificationData(); 
        }

        private void fillPowerUnitCollection()
        {
            // Watts have Multiplier 1 and are the SI unit. Exactly one of the two units is
            // selected, because the two conditions below are opposites.
            ComboBoxItemUnits Units_SI = new ComboBoxItemUnits(LocalizationProvider.GetString("TXT_W"), 1, true);
            RatedPowerUnit_Collection.Add(Units_SI);
            if (AppGlobalSettings.AppRegistryEntries.DisplaySiUnitsForMotorPower) SelectedRatedPowerUnit = Units_SI;

            // Non-SI unit: power in watts is divided by this Multiplier for display and multiplied
            // by it for input.
            ComboBoxItemUnits Units_Hp = new ComboBoxItemUnits(LocalizationProvider.GetString("TXT_Hp"), 745.6999f, false);
            RatedPowerUnit_Collection.Add(Units_Hp);
            if (!AppGlobalSettings.AppRegistryEntries.DisplaySiUnitsForMotorPower) SelectedRatedPowerUnit = Units_Hp;
        }

        #region === Private commands ===

        /// <summary>
        /// Bound to the Apply button. When no field is invalid, it sends each group that has change
        /// bits.
        /// </summary>
        private void ApplyCommand(object parameter)
        {
            if (_isInvalid.Equals(EnumIsInvalid.NOT))
            {
                // Any set bit in the nameplate group triggers a PUT of the whole nameplate.
                if ((_isChanged 
                    & ( EnumIsChanged.RatedVoltage
                        |EnumIsChanged.RatedAmprs
                        |EnumIsChanged.RatedPower
                        |EnumIsChanged.RatedEfficiency
                        |EnumIsChanged.RatedFreq
                        |EnumIsChanged.RatedPF
                        |EnumIsChanged.RatedRPM
                        |EnumIsChanged.NemaDesignCode
                        |EnumIsChanged.Transmission
                        |EnumIsChanged.DrivenLoad
                        |EnumIsChanged.Vfd
                        |EnumIsChanged.RatedSF
                        |EnumIsChanged.PowerUnit
                        )) != 0)
                {
                    // Not awaited. If the limits also changed, both PUTs run side by side.
                    sendMotorNameplate();
                }

                // Any set bit in the limits group triggers a PUT of all seven limits.
                if ((_isChanged
                    & ( EnumIsChanged.LimitMechPower
                        | EnumIsChanged.LimitMechTorque
                        | EnumIsChanged.LimitMechSpeed
                        | EnumIsChanged.LimitMechEfficiency
                        | EnumIsChanged.LimitElectricalPower
                        | EnumIsChanged.LimitElectricalPF
                        | EnumIsChanged.LimitElectricalUbalDerating
                        | EnumIsChanged.LimitElectricalHarmDerating
                        )) != 0)
                {
                    // The reply's refresh clears the limit bits; sendMotorNameplate likewise
                    // refreshes the nameplate fields.
                    sendMotorLimits();
                }
            }
        }

        #endregion
    }
}
