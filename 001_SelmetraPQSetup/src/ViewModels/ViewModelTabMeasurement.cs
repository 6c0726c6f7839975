/*
 * Backs the measurement settings tab. It reads nominal voltage, nominal frequency, flicker lamp
 * model, current probe ranges, current and voltage ratios, harmonics grouping and mains signalling
 * frequencies from the connected device through Connection.SendCommand, deserializes the JSON
 * replies and fills the bound properties and combo collections. Each reply is kept in a _read
 * field that serves as the baseline: property setters compare the edited value with it and set or
 * clear a bit in _isChanged, while the IDataErrorInfo indexer checks ranges and sets bits in
 * _isInvalid. Nominal voltage, nominal frequency and flicker lamp model are written as soon as a
 * new item is selected. Ranges, ratios, harmonics grouping and mains signalling are written by
 * SaveTabData when Apply is pressed, and each successful write reloads the reply into the baseline
 * and the controls. Notifications from the shared TabsCommonProperties trigger re-reads and
 * refresh session-dependent enabling.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// Tracks pending edits in two flag sets. _isChanged records which fields differ from the last
    /// device reply, and _isInvalid records which fields failed range validation. The Apply button
    /// is enabled only while _isInvalid is empty, _isChanged is not, and no session is running.
    /// </summary>
    internal class ViewModelTabMeasurement : ExtendedINotifyPropertyChanged, IDataErrorInfo
    {
        private Connection _connection;
        private TabsCommonProperties _commonProperties;
        private string _nominalVoltageInput;
        private ComboBoxItemFloat _selectedNominalVoltage;
        private ComboBoxItemInt _selectedNominalFrequency;
        private ComboBoxItemInt _selectedFlickerLampModel;
        private ComboBoxItemString _selectedPhaseAmpsRange;
        private ComboBoxItemString _selectedNeutralAmpsRange;
        private bool _isMsvFreqencyEnabled1;
        private bool _isMsvFreqencyEnabled2;
        private float _msvFreqency1;
        private float _msvFreqency2;
        /// <summary>
        /// These _read fields hold the most recent deserialized device replies. Setters compare
        /// user edits against them to decide whether a change flag is set, so they must be filled
        /// before the matching setters run; most setters dereference them without a null check.
        /// </summary>
        private ConfNominalVoltage _readNominalVoltage;
        private ConfNominalFreq _readNominalFrequency;
        private ConfAmpProbes _readAmpProbes;
        private ConfAmpRatio _readAmpRatio;
        private ConfVoltageRatio _readVoltageRatio;
        private ENUM_HarmRadio _readRadioButtonGrouping;
        private bool _readHarmGroupingInterharmonics;
        private MeasMainsSignalling _readMeasMSV;

        /// <summary>
        /// Null scale values mean the device reported no entry for that channel. The neutral scale
        /// getter then shows "N/A", and the voltage scale getter shows an empty string.
        /// </summary>
        private float? _ampsPhaseScale;
        private float? _ampsNeutralScale;
        private float? _voltsPhaseScale;
        /// <summary>
        /// Captured once at construction. All scale and mains signalling text is parsed and
        /// formatted with this culture, so a later change of the thread culture does not affect
        /// this tab.
        /// </summary>
        private CultureInfo _cultureInfo;
        private bool _isEnabledHarmonicComponents;
        private bool _isEnabledHarmonicGroups;
        private bool _isEnabledHarmonicSubGroups;
        private bool _isSupportedInterharmonics;
        private bool _isEnabledComboRangeN;
        private bool _isEnabledTextBoxScaleN;
        private bool _isVisibleMeasMSV;
        private bool _isVisibleHarmGrouping;
        private bool _isVisibleFlickerLampModel;
        private bool _isEnabledVoltageRatio;

        private Visibility _isVisibleNominalVoltage;
        private Visibility _isVisibleNominalVoltageInput;

        private bool _moveFocusOnEnterKey;
        private bool _isSelectedTab;
        /// <summary>
        /// Holds the open or closed state of the five expanders, one bit each, indexed by B0 to B4.
        /// It is loaded from AppRegistryEntries in the constructor and written back on every SetBit
        /// call.
        /// </summary>
        private int _isExpandedBits;
        private ENUM_HarmRadio _radioButtonGrouping;
        private bool _isInterharmonics;
        private string _imageComponent;
        private string _imageGrouped;
        private string _imageSubGrouped;
        private bool _isEnabledIncludeInterharmonics;
        private bool _nominalVoltageIsEnabled;
        private bool _nominalFrequencyIsEnabled;
        private bool _flickerLampModelIsEnabled;
        /// <summary>
        /// Both enums are [Flags]. A field's bit is cleared when its value matches the device or
        /// passes validation, and set otherwise. Several bit values are shared between the two
        /// enums for the same field, so the same constant denotes the same control in both sets.
        /// </summary>
        private EnumIsChanged _isChanged;
        private EnumIsInvalid _isInvalid;

        /// <summary>
        /// Bit indexes into _isExpandedBits: 0 is the basic expander, 1 current, 2 mains
        /// signalling, 3 harmonics and 4 flicker.
        /// </summary>
        private const int B0 = 0;
        private const int B1 = 1;
        private const int B2 = 2;
        private const int B3 = 3;
        private const int B4 = 4;

        public RelayCommand Unloaded_Command { get; set; }
        public RelayCommand Apply_Command { get; set; }

        private string _picIntHarmSubgroup = "IntHarmSubgroup.png";
        private string _picHarmSubgroup = "HarmSubgroup.png";
        private string _picHarmGroup = "HarmGroup.png";
        private string _picIntHarm = "IntHarm.png";
        private string _picHarm = "Harm.png";

        /// <summary>
        /// "G6" keeps at most six significant digits when scales are shown. For example, 1000 is
        /// shown as "1000", 0.0015 as "0.0015", and 1234567 as "1.23457E+06".
        /// </summary>
        private string _formatToString = "G6";
        private Brush _tabHeaderColor = Brushes.Black;

        /// <summary>
        /// These are skip-once guards for the selectors that write immediately. While a flag is
        /// true, the next accepted selection is not sent to the device and the flag is cleared. The
        /// read methods set it to true before selecting the device value, so loading a value does
        /// not echo it back as a PUT. Starting at true also suppresses the first selection.
        /// </summary>
        private bool _isDisabledUpdateNominalFreq = true;
        private bool _isDisabledUpdateFlickerLamp = true;

        // for outside purposes
        public bool IsEnabled_TabMeasurement { get; set; } = true;

        public ViewModelTabMeasurement(TabsCommonProperties properties, Connection connection)
        {
            // Subscribing lets topology, study type, session and refresh notifications from other
            // tabs drive the re-reads in commonProperties_PropertyChanged.
            CommonProperties = properties;
            CommonProperties.PropertyChanged += commonProperties_PropertyChanged;

            _connection = connection;

            _cultureInfo = CultureInfo.CurrentCulture;

            // Scales start at 1 and mains signalling frequencies start disabled, until the device
            // replies overwrite them.
            _ampsPhaseScale = 1;
            _ampsNeutralScale = 1;
            _isMsvFreqencyEnabled1 = false;
            _isMsvFreqencyEnabled2 = false;

            // The default grouping is subgrouped without interharmonics. UpdateImages must run
            // after _isInterharmonics is set, because it chooses the picture files from
            // IsInterharmonics.
            _radioButtonGrouping = ENUM_HarmRadio.radio_subgrouped;
            _isInterharmonics = false;
            UpdateImages();

            NominalVoltageCollection = new ObservableCollection<ComboBoxItemFloat>();
            NominalFrequencyCollection = new ObservableCollection<ComboBoxItemInt>();
            FlickerLampModelCollection = new ObservableCollection<ComboBoxItemInt>();
            PhaseAmpsRangeCollection = new ObservableCollection<ComboBoxItemString>();
            NeutralAmpsRangeCollection = new ObservableCollection<ComboBoxItemString>();

            // Only frequency, probe ranges, current ratio, harmonics and mains signalling are read
            // here. Nominal voltage defaults, voltage ratio and flicker lamp model are first read
            // when TopologyChanged, ChangedStudyType or UpdateAllData is raised. When IsRhapsody
            // is set, no reads start and the tab is disabled and collapsed.
            if (!CommonProperties.IsRhapsody)
            {
                getNominalFrequency();
                getPhasesRange();
                getAmpsPhasesScale();
                getHarmGrouping();
                getMeasMainsSignalling();
            }
            else
            {
                IsEnabled_TabMeasurement = false;
                Visibility_TabMeasurement = Visibility.Collapsed;
                RaisePropertyChanged("IsEnabled_TabMeasurement");
                RaisePropertyChanged("Visibility_TabMeasurement");
            }

            Unloaded_Command = new RelayCommand(UnloadedCommand);
            Apply_Command = new RelayCommand(ApplyCommand);
            // Loaded after the commands are created. Nothing raises change notifications for the
            // expander properties here, so the bound expanders pick up the stored bits when they
            // first read them.
            _isExpandedBits = AppGlobalSettings.AppRegistryEntries.ExpanderMeasurementTab;

            updateSessionActivityDependentObjects();
        }

        private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Decides which device reads to repeat for each shared notification. Topology or study
            // type changes reload only the topology-dependent settings, UpdateAllData reloads
            // everything, and mains signalling event changes only refresh the two status texts.
            switch(e.PropertyName)
            {
                case nameof(TabsCommonProperties.SessionActivityChanged):
                    updateSessionActivityDependentObjects();
                    break;
                case nameof(TabsCommonProperties.TopologyChanged):
                case nameof(TabsCommonProperties.ChangedStudyType):
                    getNominalVoltageDefaults();
                    getVoltageScale();
                    getFlickerLampModel();
                    getMeasMainsSignalling();
                    break;
                case nameof(CommonProperties.UpdateAllData):
                    getNominalVoltageDefaults();
                    getVoltageScale();
                    getFlickerLampModel();
                    getMeasMainsSignalling();
                    getNominalFrequency();
                    getPhasesRange();
                    getAmpsPhasesScale();
                    getHarmGrouping();
                    break;
                case nameof(TabsCommonProperties.MsvEventConfigChanged):
                case nameof(CommonProperties.Msv3SecStateChanged):
                    RaisePropertyChanged(nameof(Text_IsEnabledMsvEvent));
                    RaisePropertyChanged(nameof(Text_IsEnabledMsv3secInterval));
                    break;
                default:
                    break;
            }
        }

        public Visibility Visibility_TabMeasurement { get; set; }

#region Validation

        /// <summary>
        /// This is the IDataErrorInfo indexer that WPF queries per bound property name. A non-empty
        /// string marks the field as invalid in the view, and the call also updates _isInvalid and
        /// the Apply state as a side effect.
        /// </summary>
        public string this[string propertyName]
        {
            get { return GetValidationError(propertyName); }
        }

        /// <summary>
        /// Object-level errors are never reported; only per-property errors from the indexer are
        /// used.
        /// </summary>
        public string Error { get { return ""; } }

        private string GetValidationError(string propertyName)
        {
            string validationResult = string.Empty;
            // While a session is active the method returns at once, so no range is checked and no
            // _isInvalid bit changes until the session stops.
            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active)) return validationResult;     //sloti aiztaisiti, bet šeit laid nevalidejam

            switch (propertyName)
            {
                // The voltage ratio is checked against range[0] only when the device reported a
                // ratio and the group is enabled. Otherwise the empty result leaves the existing
                // VoltageScale invalid bit as it was.
                case nameof(VoltsPhasesScaleStr):
                    if (_readVoltageRatio != null && IsEnabled_VoltageRatioGroup)
                    {
                        validationResult = Validate.FloatTxtField(_voltsPhaseScale, _readVoltageRatio.voltage_ratio.range[0].min,
                                                                                    _readVoltageRatio.voltage_ratio.range[0].max);
                        if (string.IsNullOrEmpty(validationResult))
                            _isInvalid &= ~EnumIsInvalid.VoltageScale;
                        else
                            _isInvalid |= EnumIsInvalid.VoltageScale;
                        RaisePropertyChanged("ApplyButton_IsEnabled");
                    }
                    break;
                // The phase current scale uses range[0] and the neutral scale uses range[3]. This
                // follows the per-channel list layout used across this file: indexes 0 to 2 are
                // phases and index 3 is the neutral.
                case nameof(AmpsPhasesScaleStr):
                    if (_readAmpRatio != null)
                    {
                        validationResult = Validate.FloatTxtField(_ampsPhaseScale, _readAmpRatio.amp_ratio.range[0].min,
                                                                                   _readAmpRatio.amp_ratio.range[0].max);
                        if (string.IsNullOrEmpty(validationResult))
                            _isInvalid &= ~EnumIsInvalid.AmpsScalePhases;
                        else
                            _isInvalid |= EnumIsInvalid.AmpsScalePhases;
                        RaisePropertyChanged("ApplyButton_IsEnabled");
                    }
                    break;
                case nameof(AmpsNeutralScaleStr):
                    if (IsEnabled_TextBoxScaleN && _readAmpRatio != null)
                    {
                        validationResult = Validate.FloatTxtField(_ampsNeutralScale, _readAmpRatio.amp_ratio.range[3].min,
                                                                                   _readAmpRatio.amp_ratio.range[3].max);
                        if (string.IsNullOrEmpty(validationResult))
                            _isInvalid &= ~EnumIsInvalid.AmpsScaleNeutral;
                        else
                            _isInvalid |= EnumIsInvalid.AmpsScaleNeutral;
                        RaisePropertyChanged("ApplyButton_IsEnabled");
                    }
                    break;
                // The range check runs first, and the comparison with the second frequency runs
                // only when both are enabled and the range check passed. A disabled frequency
                // skips this block entirely, so its invalid bit keeps its last value.
                case nameof(MsvFreqencyStr1):
                    if (_isMsvFreqencyEnabled1 && _readMeasMSV != null && _readMeasMSV.mains_signalling.Count > 0)
                    {
                        validationResult = Validate.FloatTxtField(_msvFreqency1, _readMeasMSV.mains_signalling[0].range.min,
                                                                                 _readMeasMSV.mains_signalling[0].range.max);
                        if (_isMsvFreqencyEnabled2 && string.IsNullOrEmpty(validationResult))
                            validationResult = Validate.CompareMsvFreq(_msvFreqency1, _msvFreqency2);

                        if (string.IsNullOrEmpty(validationResult))
                            _isInvalid &= ~EnumIsInvalid.MSV_Freq_1;
                        else
                            _isInvalid |= EnumIsInvalid.MSV_Freq_1;

                        RaisePropertyChanged("ApplyButton_IsEnabled");
                    }
                    // Runs even when the validation block was skipped, so enabling or disabling a
                    // frequency immediately updates the shared IsMsvFreqConfigured state that
                    // other tabs read.
                    InformOtherTabsMsvConfigured();
                    break;
                case nameof(MsvFreqencyStr2):
                    if (_isMsvFreqencyEnabled2 && _readMeasMSV != null && _readMeasMSV.mains_signalling.Count > 1)
                    {
                        validationResult = Validate.FloatTxtField(_msvFreqency2, _readMeasMSV.mains_signalling[1].range.min,
                                                                                 _readMeasMSV.mains_signalling[1].range.max);
                        if (_isMsvFreqencyEnabled1 && string.IsNullOrEmpty(validationResult))
                            validationResult = Validate.CompareMsvFreq(_msvFreqency1, _msvFreqency2);

                        if (string.IsNullOrEmpty(validationResult))
                            _isInvalid &= ~EnumIsInvalid.MSV_Freq_2;
                        else
                            _isInvalid |= EnumIsInvalid.MSV_Freq_2;

                        RaisePropertyChanged("ApplyButton_IsEnabled");
                    }
                    InformOtherTabsMsvConfigured();
                    break;
                // Validates only while the custom item is selected. The typed text is reduced to a
                // number by StringToUnomFloat, so text that cannot be parsed becomes -1 and fails
                // the min/max check.
                case nameof(NominalVoltageInput):
                     if (SelectedNominalVoltage != null && SelectedNominalVoltage.IsUserInput)
                    {
                        float tmpFloatRepresentationOfNomVoltage = StringToUnomFloat(NominalVoltageInput);
                        Dictionary<string, float> range = _readNominalVoltage.nominal_voltage.range;
                        validationResult = Validate.FloatTxtField(tmpFloatRepresentationOfNomVoltage, range["min"], range["max"]);
                        
                        if (string.IsNullOrEmpty(validationResult))
                        {
                            _isInvalid &= ~EnumIsInvalid.VoltageInput;
                            RaisePropertyChanged("ApplyButton_IsEnabled");
                        }
                        else
                        {
                            _isInvalid |= EnumIsInvalid.VoltageInput;
                            // On failure the header turns red here directly, because
                            // ApplyButton_IsEnabled, which normally sets the header colour, is
                            // raised only on success.
                            TabHeaderColor = Brushes.Red;
                        }
                    }
                     break;
                default:
                    // Any property bound with error validation must have a case above. An unlisted
                    // name throws instead of returning an empty string.
                    throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
            }

            return validationResult;
        }

        public Brush TabHeaderColor
        {
            get { return _tabHeaderColor; }
            set { SetProperty(() => _tabHeaderColor == value, () => _tabHeaderColor = value); }
        }

        /// <summary>
        /// Sets IsMsvFreqConfigured to true only when every enabled frequency is valid and no mains
        /// signalling edit is pending; it is false when neither frequency is enabled. For example,
        /// if both are enabled and frequency 1 is valid but frequency 2 is invalid, the result is
        /// false. If only frequency 1 is enabled and valid but its value was edited and not yet
        /// applied, the result is also false.
        /// </summary>
        private void InformOtherTabsMsvConfigured()
        {
            bool mSV_Freq_1 = (_isInvalid & EnumIsInvalid.MSV_Freq_1) == 0 && _isMsvFreqencyEnabled1;
            bool mSV_Freq_2 = (_isInvalid & EnumIsInvalid.MSV_Freq_2) == 0 && _isMsvFreqencyEnabled2;
            bool no_changes = (_isChanged & (EnumIsChanged.MSV_Freq_1 | EnumIsChanged.MSV_Freq_1_Enabled | EnumIsChanged.MSV_Freq_2 | EnumIsChanged.MSV_Freq_2_Enabled)) == 0;
            if (_isMsvFreqencyEnabled1 && _isMsvFreqencyEnabled2)
                CommonProperties.IsMsvFreqConfigured = mSV_Freq_1 && mSV_Freq_2 && no_changes;
            else if (_isMsvFreqencyEnabled1)
                CommonProperties.IsMsvFreqConfigured = mSV_Freq_1 && no_changes;
            else if (_isMsvFreqencyEnabled2)
                CommonProperties.IsMsvFreqConfigured = mSV_Freq_2 && no_changes;
            else
                CommonProperties.IsMsvFreqConfigured = false;
        }

        /// <summary>
        /// The getter has side effects. It reports this tab's pending-change state to
        /// CommonProperties under the class name and recolours the tab header red or black. Because
        /// of this, raising "ApplyButton_IsEnabled" is also how the header and the shared change
        /// state get refreshed.
        /// </summary>
        public bool ApplyButton_IsEnabled
        {
            get
            {
                bool somethingChanged = !_isChanged.Equals(EnumIsChanged.None);
                CommonProperties.UpdateTabsChangesState(this.GetType().Name, somethingChanged);

                if (somethingChanged)
                    TabHeaderColor = Brushes.Red;
                else
                    TabHeaderColor = Brushes.Black;

                // Returns true only when there are no invalid bits, at least one change bit is
                // set, and SessionActivity equals no. Any other session state keeps the button
                // disabled even with valid changes.
                if (_isInvalid.Equals(EnumIsInvalid.NOT) & somethingChanged)
                    return CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.no);
                return false;
            }
        }

        #endregion

        #region Shared Properties

        public TabsCommonProperties CommonProperties
        {
            get { return _commonProperties; }
            set { SetProperty(() => _commonProperties == value, () => _commonProperties = value); }
        }

        /// <summary>
        /// Selecting the tab also turns on Enter-key focus moving for its fields, and deselecting
        /// it turns that off.
        /// </summary>
        public bool IsSelectedTab
        {
            get { return _isSelectedTab; }
            set
            {
                MoveFocusOnEnterKey = value;
                SetProperty(() => _isSelectedTab == value, () => _isSelectedTab = value);
            }
        }

        public bool MoveFocusOnEnterKey
        {
            get { return _moveFocusOnEnterKey; }
            set { SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value); }
        }
        #endregion

        #region Expander Activity Indicators

        /// <summary>
        /// Wraps BitProcessing so that each expander property reads its own bit of _isExpandedBits.
        /// </summary>
        private bool CheckBit(int bit)
        {
            return BitProcessing.IsSetBit(_isExpandedBits, bit);
        }

        /// <summary>
        /// Writes the updated mask to AppRegistryEntries on every toggle, so the expander layout
        /// persists without a separate save step.
        /// </summary>
        private void SetBit(int bit, bool val)
        {
            BitProcessing.SetBit(ref _isExpandedBits, bit, val);
            AppGlobalSettings.AppRegistryEntries.ExpanderMeasurementTab = _isExpandedBits;
        }

        /// <summary>
        /// The getter and setter use the same bit, and SetProperty compares the current bit with
        /// the new value before writing.
        /// </summary>
        public bool IsExpandedBasic
        {
            get { return CheckBit(B0); }
            set
            {
                SetProperty(() => CheckBit(B0) == value, () => SetBit(B0, value));
            }
        }

        public bool IsExpandedCurr
        {
            get { return CheckBit(B1); }
            set
            {
                SetProperty(() => CheckBit(B1) == value, () => SetBit(B1, value));
            }
        }
        public bool IsExpandedMSV
        {
            get { return CheckBit(B2); }
            set
            {
                SetProperty(() => CheckBit(B2) == value, () => SetBit(B2, value));
            }
        }

        public bool IsExpandedHarm
        {
            get { return CheckBit(B3); }
            set
            {
                SetProperty(() => CheckBit(B3) == value, () => SetBit(B3, value));
            }
        }

        public bool IsExpandedFlicker
        {
            get { return CheckBit(B4); }
            set
            {
                SetProperty(() => CheckBit(B4) == value, () => SetBit(B4, value));
            }
        }


        public bool IsVisibleMeasMSV
        {
            get { return _isVisibleMeasMSV; }
            set { SetProperty(() => _isVisibleMeasMSV == value, () => _isVisibleMeasMSV = value); }
        }

        public bool IsVisibleHarmGrouping
        {
            get { return _isVisibleHarmGrouping; }
            set { SetProperty(() => _isVisibleHarmGrouping == value, () => _isVisibleHarmGrouping = value); }
        }

        public bool IsVisibleFlickerLampModel
        {
            get { return _isVisibleFlickerLampModel; }
            set { SetProperty(() => _isVisibleFlickerLampModel == value, () => _isVisibleFlickerLampModel = value); }
        }

        public Visibility IsVisibleNominalVoltage
        {
            get { return _isVisibleNominalVoltage; }
            set { SetProperty(() => _isVisibleNominalVoltage == value, () => _isVisibleNominalVoltage = value); }
        }

        /// <summary>
        /// While the whole nominal voltage section is not visible, the custom input box reports
        /// Hidden whatever its own stored state is, so hiding the combo also hides the text box.
        /// </summary>
        public Visibility IsVisibleNominalVoltageInput
        {
            get
            {
                if (!_isVisibleNominalVoltage.Equals(Visibility.Visible))
                    return Visibility.Hidden;
                return _isVisibleNominalVoltageInput;
            }
            set { SetProperty(() => _isVisibleNominalVoltageInput == value, () => _isVisibleNominalVoltageInput = value); }
        }
        #endregion

        #region Nominal voltage

        public ObservableCollection<ComboBoxItemFloat> NominalVoltageCollection
        {
            get;
            set;
        }

        /// <summary>
        /// The setter ignores null and re-selection of the same item. The null guard keeps a
        /// ComboBox clearing its selection during a collection reset from wiping the selection. It
        /// relies on _readNominalVoltage having been read, because both branches compare with the
        /// device value.
        /// </summary>
        public ComboBoxItemFloat SelectedNominalVoltage
        {
            get { return _selectedNominalVoltage; }
            set
            {
                if (value != null && _selectedNominalVoltage != value)
                {
                    _selectedNominalVoltage = value;
                    RaisePropertyChanged("SelectedNominalVoltage");
                    // For the custom item, the text box is seeded with the device value, for
                    // example "230 V", when it is empty or shows zero. Sending is then left to the
                    // NominalVoltageInput setter once a different value is typed.
                    if (_selectedNominalVoltage.IsUserInput)
                    {
                        IsVisibleNominalVoltageInput = Visibility.Visible;
                        if (string.IsNullOrEmpty(NominalVoltageInput) || NominalVoltageInput.Equals("0") || NominalVoltageInput.Equals("0 " + LocalizationProvider.GetString("TXT_V")))
                            NominalVoltageInput = _readNominalVoltage.nominal_voltage.value.ToString("F0") + " " + LocalizationProvider.GetString("TXT_V");
                    }
                    else
                    {
                        // A preset is sent immediately, but only when it differs from the last
                        // device value. This is why getNominalVoltage can select the matching
                        // preset without causing a write.
                        IsVisibleNominalVoltageInput = Visibility.Hidden;
                        if (!_selectedNominalVoltage.Value.Equals(_readNominalVoltage.nominal_voltage.value))
                            sendNominalVoltage();
                    }
                }
            }
        }

        /// <summary>
        /// The setter normalises any input to "&lt;number&gt; V". For example, "400" becomes 400
        /// and then "400 V", and "abc" becomes "-1 V". The value is written to the device only when
        /// the custom item is selected, it differs from the device value and it lies within the
        /// device's min/max range.
        /// </summary>
        public string NominalVoltageInput
        {
            get { return _nominalVoltageInput; }
            set
            {
                if (value != null && _nominalVoltageInput != value)
                {
                    float tmpFloatRepresentationOfNomVoltage = StringToUnomFloat(value);
                    _nominalVoltageInput = tmpFloatRepresentationOfNomVoltage.ToString(CultureInfo.CurrentCulture) + " " + LocalizationProvider.GetString("TXT_V");
                    if (SelectedNominalVoltage.IsUserInput && (!tmpFloatRepresentationOfNomVoltage.Equals(_readNominalVoltage.nominal_voltage.value)))
                    {
                        Dictionary<string, float> range = _readNominalVoltage.nominal_voltage.range;
                        if (string.IsNullOrEmpty(Validate.FloatTxtField(tmpFloatRepresentationOfNomVoltage, range["min"], range["max"])))
                        {
                            // The custom item's Value is overwritten before sending, because
                            // sendNominalVoltage reads the value from the selected item and not
                            // from the text.
                            SelectedNominalVoltage.Value = tmpFloatRepresentationOfNomVoltage;
                            sendNominalVoltage();
                        }
                    }
                    // Out-of-range text is still stored and shown, so the validation indexer can
                    // flag it; it is simply not sent.
                    RaisePropertyChanged("NominalVoltageInput");
                }
            }
        }

        public bool NominalVoltage_IsEnabled
        {
            get { return _nominalVoltageIsEnabled; }
            set { SetProperty(() => _nominalVoltageIsEnabled == value, () => _nominalVoltageIsEnabled = value); }
        }
        #endregion

        #region Nominal frequency

        public ObservableCollection<ComboBoxItemInt> NominalFrequencyCollection
        {
            get;
            set;
        }
        /// <summary>
        /// Each accepted selection either sends the frequency at once or, when the skip-once guard
        /// is set, only clears the guard.
        /// </summary>
        public ComboBoxItemInt SelectedNominalFrequency
        {
            get { return _selectedNominalFrequency; }
            set
            {
                if (value != null && _selectedNominalFrequency != value)
                {
                    _selectedNominalFrequency = value;
                    RaisePropertyChanged("SelectedNominalFrequency");
                    if (!_isDisabledUpdateNominalFreq) 
                        sendNominalFrequency();
                    else
                        _isDisabledUpdateNominalFreq = false;
               }
            }
        }

        public bool NominalFrequency_IsEnabled
        {
            get { return _nominalFrequencyIsEnabled; }
            set { SetProperty(() => _nominalFrequencyIsEnabled == value, () => _nominalFrequencyIsEnabled = value); }
        }
        #endregion

        #region Measurement current probes
        public ObservableCollection<ComboBoxItemString> PhaseAmpsRangeCollection
        {
            get;
            set;
        }

        public ObservableCollection<ComboBoxItemString> NeutralAmpsRangeCollection
        {
            get;
            set;
        }

        public bool IsEnabled_VoltageRatioGroup
        {
            get { return _isEnabledVoltageRatio; }
            set { SetProperty(() => _isEnabledVoltageRatio == value, () => _isEnabledVoltageRatio = value); }
        }

        /// <summary>
        /// The setter is used only by updateVoltageScaleGUI and the save path. When the device
        /// reported a voltage ratio, the VoltageScale change bit is recomputed against value[0].
        /// When null is assigned because no ratio exists, the null check on voltage_ratio skips the
        /// comparison.
        /// </summary>
        private float? VoltsPhasesScale
        {
            get { return _voltsPhaseScale; }
            set
            {
                if (_voltsPhaseScale != value)
                {
                    _voltsPhaseScale = value;
                    RaisePropertyChanged("VoltsPhasesScaleStr");
                }

                if (_readVoltageRatio.voltage_ratio != null)
                {
                    if (_readVoltageRatio.voltage_ratio.value[0].Value.Equals(_voltsPhaseScale))
                        _isChanged &= ~EnumIsChanged.VoltageScale;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.VoltageScale;
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        public string VoltsPhasesScaleStr
        {
            // The box shows empty text both when no ratio exists and when the group is disabled,
            // so a disabled group never shows a stale number.
            get { return _voltsPhaseScale == null ? "" : (_isEnabledVoltageRatio ? _voltsPhaseScale.Value.ToString(_formatToString, _cultureInfo) : ""); }
            set
            {
                try
                {
                    if (_isEnabledVoltageRatio)
                    {
                        float tmpFloatRepresentaionOfScale;
                        // float.TryParse leaves 0 in the out value on failure, so unparsable text
                        // becomes a scale of 0, which the range check in the indexer then reports.
                        float.TryParse(value, NumberStyles.Float, _cultureInfo, out tmpFloatRepresentaionOfScale);
                        if (_voltsPhaseScale != tmpFloatRepresentaionOfScale)
                        {
                            _voltsPhaseScale = tmpFloatRepresentaionOfScale;
                            RaisePropertyChanged("VoltsPhasesScaleStr");
                        }

                        if (_readVoltageRatio.voltage_ratio.value[0].Value.Equals(_voltsPhaseScale))
                            _isChanged &= ~EnumIsChanged.VoltageScale;                          //isņem šo flagu
                        else
                            _isChanged |= EnumIsChanged.VoltageScale;
                    }
                    else
                        _isChanged &= ~EnumIsChanged.VoltageScale;      //izņem šo flagu
                }
                catch (Exception)
                {
                    Helpers.Messages.Show("ERR_WrongScalePleaseCorrectIt", "WCAP_SetAmpsScale");
                }
            }
        }

        public bool IsEnabled_ComboRangeN     // === (_readAmpProbes.amp_probes.probe_type.value[3] != null)
        {
            get { return _isEnabledComboRangeN; }
            set { SetProperty(() => _isEnabledComboRangeN == value, () => _isEnabledComboRangeN = value); }
        }

        /// <summary>
        /// The setter recomputes the AmpsRangePhases bit against input_range.value[0] for every
        /// non-null assignment, even an unchanged one. This lets updatePhasesRangeGUI clear the bit
        /// by re-selecting the device value.
        /// </summary>
        public ComboBoxItemString SelectedPhaseAmpsRange
        {
            get { return _selectedPhaseAmpsRange; }
            set
            {
                SetProperty(() => _selectedPhaseAmpsRange == value, () => _selectedPhaseAmpsRange = value);
                if (_selectedPhaseAmpsRange != null)
                {
                    if (_readAmpProbes.amp_probes.input_range.value[0].Equals(_selectedPhaseAmpsRange.Value))
                        _isChanged &= ~EnumIsChanged.AmpsRangePhases;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.AmpsRangePhases;
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        /// <summary>
        /// Setting the scale also notifies AmpsPhasesScaleStr, so the text box follows values
        /// loaded from the device. The change bit compares against amp_ratio.value[0].
        /// </summary>
        private float? AmpsPhasesScale
        {
            get { return _ampsPhaseScale; }
            set
            {
                SetProperty(() => _ampsPhaseScale.Equals(value), () => _ampsPhaseScale = value, "AmpsPhasesScaleStr");
                if (_readAmpRatio.amp_ratio.value[0].Value.Equals(_ampsPhaseScale))
                    _isChanged &= ~EnumIsChanged.AmpsScalePhases;                          //isņem šo flagu
                else
                    _isChanged |= EnumIsChanged.AmpsScalePhases;
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        /// <summary>
        /// Unlike the voltage box, this setter uses float.Parse, so invalid text raises an
        /// exception, shows a message and leaves both the value and the change bit as they were.
        /// The Apply state is refreshed when the indexer validates this property.
        /// </summary>
        public string AmpsPhasesScaleStr
        {
            get { return _ampsPhaseScale == null ? "" : _ampsPhaseScale.Value.ToString(_formatToString, _cultureInfo); }
            set
            {
                float tmpFloatRepresentaionOfScale;
                try
                {
                    tmpFloatRepresentaionOfScale = float.Parse(value, _cultureInfo);
                    SetProperty(() => _ampsPhaseScale.Equals(tmpFloatRepresentaionOfScale), () => _ampsPhaseScale = tmpFloatRepresentaionOfScale);
                    if (_readAmpRatio.amp_ratio.value[0].Value.Equals(_ampsPhaseScale))
                        _isChanged &= ~EnumIsChanged.AmpsScalePhases;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.AmpsScalePhases;
                }
                catch (Exception)
                {
                    Helpers.Messages.Show("ERR_WrongScalePleaseCorrectIt", "WCAP_SetAmpsScale");
                }
            }
        }

        public bool IsEnabled_TextBoxScaleN     // === (_readAmpRatio.amp_ratio.value[3].value != null)
        {
            get { return _isEnabledTextBoxScaleN; }
            set { SetProperty(() => _isEnabledTextBoxScaleN == value, () => _isEnabledTextBoxScaleN = value); }
        }

        /// <summary>
        /// While the neutral range combo is disabled, the change bit is always cleared, so the
        /// "N/A" placeholder never counts as an edit. Otherwise the bit is cleared only when
        /// value[3] exists and equals the selection.
        /// </summary>
        public ComboBoxItemString SelectedNeutralAmpsRange
        {
            get { return _selectedNeutralAmpsRange; }
            set
            {
                SetProperty(() => _selectedNeutralAmpsRange == value, () => _selectedNeutralAmpsRange = value);
                if (_selectedNeutralAmpsRange != null)
                {
                    if (!_isEnabledComboRangeN || (_readAmpProbes.amp_probes.input_range.value[3] != null && _readAmpProbes.amp_probes.input_range.value[3].Equals(_selectedNeutralAmpsRange.Value)))
                        _isChanged &= ~EnumIsChanged.AmpsRangeNeutral;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.AmpsRangeNeutral;
                    RaisePropertyChanged("ApplyButton_IsEnabled");
                }
            }
        }

        /// <summary>
        /// A neutral scale counts as unchanged when the text box is disabled or when value[3]
        /// exists and equals the new value. A device null compared with a typed value therefore
        /// counts as changed.
        /// </summary>
        private float? AmpsNeutralScale
        {
            get { return _ampsNeutralScale; }
            set
            {
                SetProperty(() => _ampsNeutralScale == value, () => _ampsNeutralScale = value, "AmpsNeutralScaleStr");
                if (!_isEnabledTextBoxScaleN || (_readAmpRatio.amp_ratio.value[3].HasValue && _readAmpRatio.amp_ratio.value[3].Value.Equals(_ampsNeutralScale)))
                    _isChanged &= ~EnumIsChanged.AmpsScaleNeutral;                          //isņem šo flagu
                else
                    _isChanged |= EnumIsChanged.AmpsScaleNeutral;
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        public string AmpsNeutralScaleStr
        {
            // A missing neutral ratio is shown as the literal "N/A" rather than an empty string.
            get { return _ampsNeutralScale == null ? "N/A" : _ampsNeutralScale.Value.ToString(_formatToString, _cultureInfo); }
            set
            {
                float tmpFloatRepresentaionOfScale;
                try
                {
                    tmpFloatRepresentaionOfScale = float.Parse(value, _cultureInfo);
                    SetProperty(() => _ampsNeutralScale == tmpFloatRepresentaionOfScale, () => _ampsNeutralScale = tmpFloatRepresentaionOfScale);
                    if (!_isEnabledTextBoxScaleN || (_readAmpRatio.amp_ratio.value[3].HasValue && _readAmpRatio.amp_ratio.value[3].Value.Equals(_ampsNeutralScale)))
                        _isChanged &= ~EnumIsChanged.AmpsScaleNeutral;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.AmpsScaleNeutral;
                }
                catch
                {
                    Helpers.Messages.Show("ERR_WrongScalePleaseCorrectIt", "WCAP_SetNeutralScale");
                }
            }
        }
        #endregion Measurment probes

        #region Mains Signalling

        /// <summary>
        /// Unchecking writes "0" through MsvFreqencyStr1, which sets the frequency to 0, and the
        /// getter then shows an empty box. The enabled bit compares against mains_signalling[0], so
        /// at least one entry must have been read.
        /// </summary>
        public bool IsMsvFreqencyRecordingEnabled1
        {
            get { return _isMsvFreqencyEnabled1; }
            set
            {
                SetProperty(() => _isMsvFreqencyEnabled1 == value, () => _isMsvFreqencyEnabled1 = value);
                if (!_isMsvFreqencyEnabled1) MsvFreqencyStr1 = "0";
                if (_readMeasMSV.mains_signalling[0].enabled.Equals(_isMsvFreqencyEnabled1))
                    _isChanged &= ~EnumIsChanged.MSV_Freq_1_Enabled;                          //isņem šo flagu
                else
                    _isChanged |= EnumIsChanged.MSV_Freq_1_Enabled;
                RaisePropertyChanged("MsvFreqencyStr1");
                RaisePropertyChanged("MsvFreqencyStr2");
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        /// <summary>
        /// This mirrors the first checkbox, but uses mains_signalling[1]. The device reply must
        /// therefore contain at least two entries before this setter runs.
        /// </summary>
        public bool IsMsvFreqencyRecordingEnabled2
        {
            get { return _isMsvFreqencyEnabled2; }
            set
            {
                SetProperty(() => _isMsvFreqencyEnabled2 == value, () => _isMsvFreqencyEnabled2 = value);
                if (!_isMsvFreqencyEnabled2) MsvFreqencyStr2 = "0";
                if (_readMeasMSV.mains_signalling[1].enabled.Equals(_isMsvFreqencyEnabled2))
                    _isChanged &= ~EnumIsChanged.MSV_Freq_2_Enabled;                          //isņem šo flagu
                else
                    _isChanged |= EnumIsChanged.MSV_Freq_2_Enabled;
                RaisePropertyChanged("MsvFreqencyStr1");
                RaisePropertyChanged("MsvFreqencyStr2");
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }


        public string MsvFreqencyStr1
        {
            // A frequency of 0 is shown as empty text; other values use two decimals in
            // _cultureInfo, for example 316.67.
            get { return _msvFreqency1 == 0 ? "" : _msvFreqency1.ToString("F2", _cultureInfo); }
            set
            {
                float tmpFloatRepresentaionOfScale;
                if (float.TryParse(value, NumberStyles.Float, _cultureInfo, out tmpFloatRepresentaionOfScale))
                {
                    // Text that cannot be parsed is ignored entirely. A value of 0 counts as
                    // unchanged when the device has no frequency, so disabling an entry the device
                    // never configured does not mark the tab as changed.
                    _msvFreqency1 = tmpFloatRepresentaionOfScale;
                    if ((!_readMeasMSV.mains_signalling[0].frequency.HasValue && _msvFreqency1.Equals(0)) || _readMeasMSV.mains_signalling[0].frequency.Equals(_msvFreqency1))
                        _isChanged &= ~EnumIsChanged.MSV_Freq_1;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.MSV_Freq_1;
                    // Both strings are re-raised because the validation of each frequency compares
                    // it with the other, so editing one can make the other valid or invalid.
                    RaisePropertyChanged("MsvFreqencyStr1");
                    RaisePropertyChanged("MsvFreqencyStr2");
                }
            }
        }

        public string MsvFreqencyStr2
        {
            get { return _msvFreqency2 == 0 ? "" : _msvFreqency2.ToString("F2", _cultureInfo); }
            set
            {
                float tmpFloatRepresentaionOfScale;
                if (float.TryParse(value, NumberStyles.Float, _cultureInfo, out tmpFloatRepresentaionOfScale))
                {
                    _msvFreqency2 = tmpFloatRepresentaionOfScale;
                    if ((!_readMeasMSV.mains_signalling[1].frequency.HasValue && _msvFreqency2.Equals(0)) || _readMeasMSV.mains_signalling[1].frequency.Equals(_msvFreqency2))
                        _isChanged &= ~EnumIsChanged.MSV_Freq_2;                          //isņem šo flagu
                    else
                        _isChanged |= EnumIsChanged.MSV_Freq_2;
                    RaisePropertyChanged("MsvFreqencyStr2");
                    RaisePropertyChanged("MsvFreqencyStr1");
                }
            }
        }

        /// <summary>
        /// Shows the localized enabled or disabled text for the event flag held in
        /// CommonProperties. It is re-raised when MsvEventConfigChanged arrives.
        /// </summary>
        public string Text_IsEnabledMsvEvent
        {
            get
            {
                string txt;
                if (CommonProperties.IsMsvEventEnabled)
                    txt = LocalizationProvider.GetString("TXT_Enabled");
                else
                    txt = LocalizationProvider.GetString("TXT_Disabled");
                return txt;
            }
        }

        public string Text_IsEnabledMsv3secInterval
        {
            get
            {
                string txt;
                if (CommonProperties.IsMsv3SecEnabled)
                    txt = LocalizationProvider.GetString("TXT_Enabled");
                else
                    txt = LocalizationProvider.GetString("TXT_Disabled");
                return txt;
            }
        }
        #endregion Mains Signalling

        #region Harmonics

        /// <summary>
        /// Choosing grouped disables and clears the interharmonics option. Any other choice
        /// re-enables it only when the device listed an interharmonic grouping. The HarmGroup bit
        /// is recomputed even when the value did not change, so updateHarmGroupGUI can reset it
        /// after updating the baseline.
        /// </summary>
        public ENUM_HarmRadio RadioButtonGrouping
        {
            get { return _radioButtonGrouping; }
            set
            {
                if (_radioButtonGrouping != value)
                {
                    _radioButtonGrouping = value;
                    RaisePropertyChanged("RadioButtonGrouping");
                    if (_radioButtonGrouping.Equals(ENUM_HarmRadio.radio_grouped))
                    {
                        IsEnabledIncludeInterharmonics = false;         //grouped režīmam interharmonikas vispār uz pieeju nestāsta
                        IsInterharmonics = false;
                    }
                    else if (_isSupportedInterharmonics)
                        IsEnabledIncludeInterharmonics = true;
                }
                if (_readRadioButtonGrouping.Equals(_radioButtonGrouping))
                    _isChanged &= ~EnumIsChanged.HarmGroup;                          //isņem šo flagu
                else
                    _isChanged |= EnumIsChanged.HarmGroup;
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }
       
        /// <summary>
        /// The pictures are refreshed only on a real change, but the Interharm bit is always
        /// recomputed against the baseline read from the device.
        /// </summary>
        public bool IsInterharmonics
        {
            get { return _isInterharmonics; }
            set
            {
                if (_isInterharmonics != value)
                {
                    _isInterharmonics = value;
                    RaisePropertyChanged("IsInterharmonics");
                    UpdateImages();
                }
                if (_readHarmGroupingInterharmonics.Equals(_isInterharmonics))
                    _isChanged &= ~EnumIsChanged.Interharm;                          //isņem šo flagu
                else
                    _isChanged |= EnumIsChanged.Interharm;
                RaisePropertyChanged("ApplyButton_IsEnabled");
            }
        }

        public bool IsEnabled_harmonic_components
        {
            get { return _isEnabledHarmonicComponents; }
            set { SetProperty(() => _isEnabledHarmonicComponents == value, () => _isEnabledHarmonicComponents = value); }
        }

        public bool IsEnabled_harmonic_groups
        {
            get { return _isEnabledHarmonicGroups; }
            set { SetProperty(() => _isEnabledHarmonicGroups == value, () => _isEnabledHarmonicGroups = value); }
        }

        public bool IsEnabled_harmonic_subgroups
        {
            get { return _isEnabledHarmonicSubGroups; }
            set { SetProperty(() => _isEnabledHarmonicSubGroups == value, () => _isEnabledHarmonicSubGroups = value); }
        }

        /// <summary>
        /// The grouped picture never depends on the interharmonics setting. The subgroup and
        /// component pictures switch to their interharmonic variants when IsInterharmonics is set.
        /// </summary>
        private void UpdateImages()
        {
            ImageSubGrouped = HarmonicsImageToPathConverter.Convert(IsInterharmonics ? _picIntHarmSubgroup : _picHarmSubgroup);
            ImageGrouped = HarmonicsImageToPathConverter.Convert(_picHarmGroup);
            ImageComponent = HarmonicsImageToPathConverter.Convert(IsInterharmonics ? _picIntHarm : _picHarm);
        }

        public string ImageComponent
        {
            get { return _imageComponent; }
            set { SetProperty(() => _imageComponent == value, () => _imageComponent = value); }
        }

        public string ImageGrouped
        {
            get { return _imageGrouped; }
            set { SetProperty(() => _imageGrouped == value, () => _imageGrouped = value); }
        }

        public string ImageSubGrouped
        {
            get { return _imageSubGrouped; }
            set { SetProperty(() => _imageSubGrouped == value, () => _imageSubGrouped = value); }
        }

        public bool IsEnabledIncludeInterharmonics
        {
            get { return _isEnabledIncludeInterharmonics; }
            set { SetProperty(() => _isEnabledIncludeInterharmonics == value, () => _isEnabledIncludeInterharmonics = value); }
        }
        #endregion  Harmonics

        #region Flicker lamp
         public ObservableCollection<ComboBoxItemInt> FlickerLampModelCollection
        {
            get;
            set;
        }
        /// <summary>
        /// This works like the nominal frequency selector: the selection is sent immediately unless
        /// the skip-once guard set by getFlickerLampModel is active, in which case only the guard
        /// is cleared.
        /// </summary>
        public ComboBoxItemInt SelectedFlickerLampModel
        {
            get { return _selectedFlickerLampModel; }
            set
            {
                if (value != null && _selectedFlickerLampModel != value)
                {
                    _selectedFlickerLampModel = value;
                    RaisePropertyChanged("SelectedFlickerLampModel");
                    if (!_isDisabledUpdateFlickerLamp) 
                        sendFlickerLampModel();
                    else
                        _isDisabledUpdateFlickerLamp = false;
                }
            }
        }

        public bool FlickerLampModel_IsEnabled
        {
            get { return _flickerLampModelIsEnabled; }
            set { SetProperty(() => _flickerLampModelIsEnabled == value, () => _flickerLampModelIsEnabled = value); }
        }
        #endregion Flicker lamp

        /// <summary>
        /// While a session is active, the three selectors that write immediately are disabled. The
        /// Apply state is re-raised first, because ApplyButton_IsEnabled depends on
        /// SessionActivity.
        /// </summary>
        private void updateSessionActivityDependentObjects()
        {
            RaisePropertyChanged("ApplyButton_IsEnabled");                  

            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
            {
                NominalVoltage_IsEnabled = false;
                NominalFrequency_IsEnabled = false;
                FlickerLampModel_IsEnabled = false;
            }
            else
            {
                NominalVoltage_IsEnabled = true;
                NominalFrequency_IsEnabled = true;
                FlickerLampModel_IsEnabled = true;
            }
        }

        /// <summary>
        /// Nothing is sent while any field is invalid. Otherwise each group of settings with a
        /// change bit set is sent by its own async void call. These calls start without waiting for
        /// each other, and each one clears its bits indirectly by reloading the device reply into
        /// the baseline and the controls.
        /// </summary>
        public void SaveTabData()
        {
            if (_isInvalid.Equals(EnumIsInvalid.NOT))
            {
                if ((_isChanged & (EnumIsChanged.AmpsRangePhases | EnumIsChanged.AmpsRangeNeutral)) != 0)
                    sendPhasesRange();
                if ((_isChanged & (EnumIsChanged.AmpsScalePhases | EnumIsChanged.AmpsScaleNeutral)) != 0)
                    updateAmpsPhasesScale();
                // The voltage ratio is sent only if a ratio was read, because the write path and
                // the setters that follow it dereference _readVoltageRatio.
                if (_readVoltageRatio != null && (_isChanged & (EnumIsChanged.VoltageScale)) != 0)
                    updateVoltagePhasesScale();
                if ((_isChanged & (EnumIsChanged.HarmGroup | EnumIsChanged.Interharm)) != 0)
                    sendHarmonicsGrouping();
                if ((_isChanged & (EnumIsChanged.MSV_Freq_1 | EnumIsChanged.MSV_Freq_1_Enabled | EnumIsChanged.MSV_Freq_2 | EnumIsChanged.MSV_Freq_2_Enabled)) != 0)
                    updateMeasMainsSignalling();
            }
        }

        #region Rest API related part
        /// <summary>
        /// Asks for the preset nominal voltages for the current topology, adding ?topology=key when
        /// a topology is selected. The combo is rebuilt only when the reply has options, and
        /// getNominalVoltage is then called after every successful reply. The preset list must
        /// therefore be complete before the device value is matched against it.
        /// </summary>
        private async void getNominalVoltageDefaults()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                string fullapiPath;
                fullapiPath = "config/measurement/nominal_voltage_defaults";
                string topology = "";
                if (_commonProperties.SelectedTopologyKey != null)
                    topology = "?topology=" + _commonProperties.SelectedTopologyKey;

                Task<ConnectionCommandResult> taskNominalVoltsDefaults = _connection.SendCommand(fullapiPath + topology, ENUM_HttpMethod.GET);
                await taskNominalVoltsDefaults;
                var result = taskNominalVoltsDefaults.Result;
                if (result.Success)
                {
                    ConfNominalVoltDefaults readNominalVoltDefaults = JsonSerializer.Deserialize<ConfNominalVoltDefaults>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    if (readNominalVoltDefaults != null && readNominalVoltDefaults.options != null && readNominalVoltDefaults.options.Count > 0)
                    {
                        NominalVoltageCollection.Clear();
                        // The field is cleared without notification, so the next assignment
                        // through the setter is never rejected as a re-selection of a stale item.
                        _selectedNominalVoltage = null;
                        foreach (int nomVolt in readNominalVoltDefaults.options)
                        {
                            ComboBoxItemFloat cbBoxItemNomVolt = new ComboBoxItemFloat(nomVolt.ToString("F0") + " " + LocalizationProvider.GetString("TXT_V"), nomVolt, false);
                            NominalVoltageCollection.Add(cbBoxItemNomVolt);
                        }
                        // The custom entry is always appended last, with a value of 0 and
                        // IsUserInput set. getNominalVoltage relies on this position when the
                        // device value matches no preset.
                        NominalVoltageCollection.Add(new ComboBoxItemFloat(LocalizationProvider.GetString("TXT_Custom"), 0, true));
                    }
                    getNominalVoltage();
                }
                else
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetNominalVoltDefaults", false, result.FormatedJsonReturnedContent);
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetNominalVoltDefaults");
            }
        }

        /// <summary>
        /// Reads the device's nominal voltage, publishes it as ActualNominalVoltage and selects the
        /// matching preset or the custom entry. If the reply has no nominal_voltage, the device
        /// replies invalid_request or not_implemented, or an exception occurs, the section is
        /// hidden and ActualNominalVoltage is set to 0.
        /// </summary>
        private async void getNominalVoltage()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetNomVoltageAndFreq = _connection.SendCommand("config/measurement/nominal_voltage", ENUM_HttpMethod.GET);
                await taskGetNomVoltageAndFreq;
                var result = taskGetNomVoltageAndFreq.Result;
                if (result.Success)
                {
                    _readNominalVoltage = JsonSerializer.Deserialize<ConfNominalVoltage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    if (_readNominalVoltage != null && _readNominalVoltage.nominal_voltage != null)
                    {
                        float value = _readNominalVoltage.nominal_voltage.value;
                        CommonProperties.ActualNominalVoltage = value;
                        // The flag is set true when a preset matches the device value. For
                        // example, with presets 230 and 400 and a device value of 230, "230 V" is
                        // selected and the text box is hidden. With a device value of 235, the
                        // custom entry is selected and shows "235 V".
                        bool doesConfigValLayOutsideValues = false;
                        foreach (var item in NominalVoltageCollection)
                        {
                            if (item.Value.Equals(_readNominalVoltage.nominal_voltage.value) && item.IsUserInput == false)
                            {
                                SelectedNominalVoltage = item;
                                doesConfigValLayOutsideValues = true;
                                IsVisibleNominalVoltageInput = Visibility.Hidden;
                                break;
                            }
                        }
                        if (!doesConfigValLayOutsideValues)
                        {
                            // The last item is the custom entry. Its Value is set to the device
                            // value after selection, so the NominalVoltageInput setter sees an
                            // equal value and does not send it back.
                            SelectedNominalVoltage = NominalVoltageCollection[NominalVoltageCollection.Count - 1];
                            SelectedNominalVoltage.Value = _readNominalVoltage.nominal_voltage.value;
                            NominalVoltageInput = _readNominalVoltage.nominal_voltage.value.ToString("F0") + " " + LocalizationProvider.GetString("TXT_V");
                            IsVisibleNominalVoltageInput = Visibility.Visible;
                        }

                        IsVisibleNominalVoltage = Visibility.Visible;
                    }
                    else
                    {
                        //Trigger to hide textbox field and combo box field
                        IsVisibleNominalVoltage = Visibility.Hidden;
                        IsVisibleNominalVoltageInput = Visibility.Hidden;
                        CommonProperties.ActualNominalVoltage = 0;
                    }
                }
                else
                {
                    ErrorMessage readActiveSession = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);                  //parsojam logam

                    // These two error codes mean the device does not offer this setting, so the
                    // section is hidden without a message. Any other error is shown to the user.
                    if (readActiveSession.error_code.Equals("invalid_request") || readActiveSession.error_code.Equals("not_implemented"))
                    {
                        //Trigger to hide textbox field and combo box field
                        IsVisibleNominalVoltage = Visibility.Hidden;
                        CommonProperties.ActualNominalVoltage = 0;
                    }
                    else
                        Messages.Show(readActiveSession, "WCAP_GetNominalVoltage", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                //Trigger to hide textbox field and combo box field
                IsVisibleNominalVoltage = Visibility.Hidden;
                CommonProperties.ActualNominalVoltage = 0;
                Messages.Show(e, "WCAP_GetNominalVoltage");
            }
        }

        /// <summary>
        /// Rebuilds the frequency combo from the options in the reply and selects the option equal
        /// to the device value, with the skip-once guard set so that selection is not sent back.
        /// The reply's options are used without a null check.
        /// </summary>
        private async void getNominalFrequency()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetNomFreq = _connection.SendCommand("config/measurement/nominal_frequency", ENUM_HttpMethod.GET);
                await taskGetNomFreq;
                var result = taskGetNomFreq.Result;
                if (result.Success)
                {
                    _readNominalFrequency = JsonSerializer.Deserialize<ConfNominalFreq>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

                    NominalFrequencyCollection.Clear();
                    _selectedNominalFrequency = null;

                    foreach (int nomFreq in _readNominalFrequency.nominal_frequency.options)
                    {
                        ComboBoxItemInt cbBoxItemNomFreq = new ComboBoxItemInt(nomFreq.ToString("F0") + " " + LocalizationProvider.GetString("TXT_Hz"), nomFreq);
                        NominalFrequencyCollection.Add(cbBoxItemNomFreq);

                        if (_readNominalFrequency.nominal_frequency.value.HasValue)
                            if (_readNominalFrequency.nominal_frequency.value.Value.Equals(nomFreq))
                            {
                                _isDisabledUpdateNominalFreq = true;
                                SelectedNominalFrequency = cbBoxItemNomFreq;
                            }
                    }
                }
                else
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetNominalFrequency", false, result.FormatedJsonReturnedContent);
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetNominalFrequency");
            }
        }

        /// <summary>
        /// Rebuilds the flicker lamp model combo in the same way as the frequency combo. The
        /// section is hidden when the reply has no options or the device reports the setting as
        /// unsupported.
        /// </summary>
        private async void getFlickerLampModel()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetFlickerLampMode = _connection.SendCommand("config/measurement/flicker_lamp_model", ENUM_HttpMethod.GET);
                await taskGetFlickerLampMode;
                var result = taskGetFlickerLampMode.Result;
                if (result.Success)
                {
                    ConfFlickerLampModel readFlickerLampModel = JsonSerializer.Deserialize<ConfFlickerLampModel>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    if (readFlickerLampModel != null && readFlickerLampModel.flicker_lamp_model != null && readFlickerLampModel.flicker_lamp_model.options.Count>0)
                    {
                        FlickerLampModelCollection.Clear();
                        _selectedFlickerLampModel = null;

                        foreach (int mode in readFlickerLampModel.flicker_lamp_model.options)
                        {
                            ComboBoxItemInt cbBoxItemFlickerLampModel = new ComboBoxItemInt(mode.ToString("F0") + " " + LocalizationProvider.GetString("TXT_V"), mode);
                            FlickerLampModelCollection.Add(cbBoxItemFlickerLampModel);

                            if (readFlickerLampModel.flicker_lamp_model.value.HasValue)
                                if (readFlickerLampModel.flicker_lamp_model.value.Value.Equals(mode))
                                {
                                    _isDisabledUpdateFlickerLamp = true;
                                    SelectedFlickerLampModel = cbBoxItemFlickerLampModel;
                                }
                        }
                        IsVisibleFlickerLampModel = true;
                    }
                    else         //Trigger to hide textbox field and combo box field
                        IsVisibleFlickerLampModel = false;
                }
                else
                {
                    ErrorMessage readErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

                    if (readErrorMessage.error_code.Equals("invalid_request") || readErrorMessage.error_code.Equals("not_implemented"))
                        IsVisibleFlickerLampModel = false;            //Trigger to hide textbox field and combo box field
                    else
                        Messages.Show(readErrorMessage, "WCAP_GetFlickerLampModel", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetFlickerLampModel");
            }
        }

        /// <summary>
        /// Passes the reply to updateHarmGroupGUI, which sets both the baseline and the controls.
        /// Unsupported-setting errors hide the harmonics section.
        /// </summary>
        private async void getHarmGrouping()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetHarmGrouping = _connection.SendCommand("config/measurement/harmonics_grouping", ENUM_HttpMethod.GET);
                await taskGetHarmGrouping;
                var result = taskGetHarmGrouping.Result;
                if (result.Success)
                {
                    ConfHarmGrouping readHarmGrouping = JsonSerializer.Deserialize<ConfHarmGrouping>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateHarmGroupGUI(readHarmGrouping);
                }
                else
                {
                    ErrorMessage readErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    if (readErrorMessage.error_code.Equals("invalid_request") || readErrorMessage.error_code.Equals("not_implemented"))
                        IsVisibleHarmGrouping = false;            //Trigger to hide textbox field and combo box field
                    else
                        Messages.Show(readErrorMessage, "WCAP_GetHarmGrouping", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetHarmGrouping");
            }
        }

        /// <summary>
        /// Stores the probe reply as the range baseline and rebuilds both range combos from it.
        /// </summary>
        private async void getPhasesRange()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetPhasesRange = _connection.SendCommand("config/inputs/amp_probes", ENUM_HttpMethod.GET);
                await taskGetPhasesRange;
                var result = taskGetPhasesRange.Result;
                if (result.Success )
                {
                    _readAmpProbes = JsonSerializer.Deserialize<ConfAmpProbes>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updatePhasesRangeGUI();
                }
                else
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetAmpsProbes", false, result.FormatedJsonReturnedContent);
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetAmpsProbes");
            }
        }

        /// <summary>
        /// Builds the phase and neutral range combos from input_range.options. The option "auto"
        /// gets sort key 0. Every other option is kept only if its amp value is found in the
        /// per-channel dictionary, range[0] for phases or range[3] for the neutral. For example,
        /// auto plus options worth 1000 A and 100 A are ordered auto, "100 A", "1000 A".
        /// </summary>
        private void updatePhasesRangeGUI()
        {
            List<ComboBoxItemString> cbBoxCollection1;
            PhaseAmpsRangeCollection.Clear();

            cbBoxCollection1 = new List<ComboBoxItemString>();

            foreach (var option in _readAmpProbes.amp_probes.input_range.options)
            {
                if (option.Equals(ENUM_AmpsRange.auto.ToString()))
                {
                    ComboBoxItemString cbBoxItem = new ComboBoxItemString(LocalizationProvider.GetString("TXT_auto"), option, 0);
                    cbBoxCollection1.Add(cbBoxItem);
                }
                else
                {
                    if (_readAmpProbes.amp_probes.input_range.range[0] != null )
                        if (_readAmpProbes.amp_probes.input_range.range[0].TryGetValue(option, out int scale))
                        {
                            ComboBoxItemString cbBoxItem = new ComboBoxItemString(scale.ToString() + " " + LocalizationProvider.GetString("TXT_A"), option, scale);
                            cbBoxCollection1.Add(cbBoxItem);
                        }
                }
            }
            cbBoxCollection1 = cbBoxCollection1.OrderBy(order => order.SortHelper).ToList();
            foreach (ComboBoxItemString item in cbBoxCollection1)
            {
                // Selection happens before the item is added. The setter recomputes the change bit
                // against value[0], so reloading after a successful write clears AmpsRangePhases.
                if (item.Value.Equals(_readAmpProbes.amp_probes.input_range.value[0]))
                    SelectedPhaseAmpsRange = item;
                PhaseAmpsRangeCollection.Add(item);
            }

            // A neutral combo is offered only when the probe type at index 3 is present. Otherwise
            // a single "N/A" item with an empty value is selected and the combo is disabled, and
            // sendPhasesRange then sends null for the neutral.
            if (_readAmpProbes.amp_probes.probe_type.value[3] != null)
            {
                NeutralAmpsRangeCollection.Clear();
                List<ComboBoxItemString> cbBoxCollection2 = new List<ComboBoxItemString>();

                foreach (var option in _readAmpProbes.amp_probes.input_range.options)
                {
                    if (option.Equals(ENUM_AmpsRange.auto.ToString()))
                    {
                        ComboBoxItemString cbBoxItemNeutral = new ComboBoxItemString(LocalizationProvider.GetString("TXT_auto"), option, 0);
                        cbBoxCollection2.Add(cbBoxItemNeutral);
                    }
                    else
                    {
                        if (_readAmpProbes.amp_probes.input_range.range[3] != null)
                            if (_readAmpProbes.amp_probes.input_range.range[3].TryGetValue(option, out int scale))
                            {
                                ComboBoxItemString cbBoxItemNeutral = new ComboBoxItemString(scale.ToString() + " " + LocalizationProvider.GetString("TXT_A"), option, scale);
                                cbBoxCollection2.Add(cbBoxItemNeutral);
                            }
                    }
                }
                cbBoxCollection2 = cbBoxCollection2.OrderBy(order => order.SortHelper).ToList();
                foreach (ComboBoxItemString item in cbBoxCollection2)
                {
                    if (item.Value.Equals(_readAmpProbes.amp_probes.input_range.value[3]))
                        SelectedNeutralAmpsRange = item;
                    NeutralAmpsRangeCollection.Add(item);
                }
                IsEnabled_ComboRangeN = true;
            }
            else
            {
                NeutralAmpsRangeCollection.Add(new ComboBoxItemString("N/A", "", 0));
                SelectedNeutralAmpsRange = NeutralAmpsRangeCollection[0];
                IsEnabled_ComboRangeN = false;
            }
        }

        /// <summary>
        /// Stores the current ratio reply as the baseline and copies its phase and neutral values
        /// into the scale properties.
        /// </summary>
        private async void getAmpsPhasesScale()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetPhasesScale = _connection.SendCommand("config/inputs/amp_ratio", ENUM_HttpMethod.GET);
                await taskGetPhasesScale;
                var result = taskGetPhasesScale.Result;
                if (result.Success)
                {
                    _readAmpRatio = JsonSerializer.Deserialize<ConfAmpRatio>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updatePhasesScaleGUI();
                }
                else
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetAmpsRatio", false, result.FormatedJsonReturnedContent);
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetAmpsRatio");
            }
        }

        /// <summary>
        /// Assigning through the private properties recomputes the scale change bits against the
        /// reply just stored, so a reload after a write clears them. A missing neutral ratio
        /// disables the neutral text box.
        /// </summary>
        private void updatePhasesScaleGUI()
        {
            AmpsPhasesScale = _readAmpRatio.amp_ratio.value[0];
            AmpsNeutralScale = _readAmpRatio.amp_ratio.value[3];

            if (_readAmpRatio.amp_ratio.value[3] == null)
                IsEnabled_TextBoxScaleN = false;
            else
                IsEnabled_TextBoxScaleN = true;
        }

        /// <summary>
        /// Reads the voltage ratio list. updateVoltageScaleGUI treats a missing or empty list as
        /// "no voltage ratio" and disables the group.
        /// </summary>
        private async void getVoltageScale()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetPhasesScale = _connection.SendCommand("config/inputs/voltage_ratio", ENUM_HttpMethod.GET);
                await taskGetPhasesScale;
                var result = taskGetPhasesScale.Result;
                if (result.Success)
                {
                    _readVoltageRatio = JsonSerializer.Deserialize<ConfVoltageRatio>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateVoltageScaleGUI();
                }
                else
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetVoltageRatio", false, result.FormatedJsonReturnedContent);
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetVoltageRatio");
            }
        }

        private void updateVoltageScaleGUI()
        {
            if (_readVoltageRatio.voltage_ratio != null && _readVoltageRatio.voltage_ratio.value.Count > 0)
            {
                IsEnabled_VoltageRatioGroup = true;
                VoltsPhasesScale = _readVoltageRatio.voltage_ratio.value[0];
            }
            else
            {
                IsEnabled_VoltageRatioGroup = false;
                VoltsPhasesScale = null;
            }
        }

        /// <summary>
        /// Reads the mains signalling list and fills the two frequency rows. Unsupported-setting
        /// errors hide the section.
        /// </summary>
        private async void getMeasMainsSignalling()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                Task<ConnectionCommandResult> taskGetMSV = _connection.SendCommand("config/measurement/mains_signalling", ENUM_HttpMethod.GET);
                await taskGetMSV;
                var result = taskGetMSV.Result;
                if (result.Success)
                {
                    _readMeasMSV = JsonSerializer.Deserialize<MeasMainsSignalling>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateMeasMainsSignallingGUI();
                }
                else
                {
                    ErrorMessage readErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    if (readErrorMessage.error_code.Equals("invalid_request") || readErrorMessage.error_code.Equals("not_implemented"))
                        IsVisibleMeasMSV = false;            //Trigger to hide textbox field and combo box field
                    else
                        Messages.Show(readErrorMessage, "WCAP_GetMeasMSV", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetMeasMSV");
            }
        }

        private void updateMeasMainsSignallingGUI()
        {
            if (_readMeasMSV != null && _readMeasMSV.mains_signalling != null)
            {
                IsVisibleMeasMSV = true;
                // Only the first two entries are used; further entries are ignored. Within each
                // entry the frequency is set before the enabled flag, so a disabled entry is then
                // reset to 0 by the checkbox setter and shown empty.
                for (int i = 0; i < _readMeasMSV.mains_signalling.Count; i++)
                {
                    switch(i)
                    {
                        case 0:
                            if (_readMeasMSV.mains_signalling[i].frequency != null)
                                MsvFreqencyStr1 = _readMeasMSV.mains_signalling[i].frequency.Value.ToString("F2", _cultureInfo);
                            IsMsvFreqencyRecordingEnabled1 = _readMeasMSV.mains_signalling[i].enabled;
                            break;
                        case 1:
                            if (_readMeasMSV.mains_signalling[i].frequency != null)
                                MsvFreqencyStr2 = _readMeasMSV.mains_signalling[i].frequency.Value.ToString("F2", _cultureInfo);
                            IsMsvFreqencyRecordingEnabled2 = _readMeasMSV.mains_signalling[i].enabled;
                            break;
                    }
                }
            }
            else
                IsVisibleMeasMSV = false;
        }
       
        /// <summary>
        /// Maps the device's grouping string, compared without regard to case, onto a radio choice
        /// plus an interharmonics flag. For example, harmonic_components_interharmonic_groups
        /// becomes components with interharmonics. The baseline fields are set before the
        /// properties, so the change bits come out cleared. A null reply leaves everything
        /// unchanged.
        /// </summary>
        private void updateHarmGroupGUI(ConfHarmGrouping readHarmGrouping)
        {
            if (readHarmGrouping != null)
            {
                IsVisibleHarmGrouping = true;

                enableHarmonicControls(readHarmGrouping);

                if(Enum.TryParse(readHarmGrouping.harmonics_grouping.value, true, out ENUM_HarmGrouping readHarmGroupingValue))
                {
                    // This local copy lets the grouped mode turn off the interharmonics option
                    // without altering _isSupportedInterharmonics, which RadioButtonGrouping later
                    // reads.
                    bool isSupportedInterharmonics = _isSupportedInterharmonics;
                    switch (readHarmGroupingValue)
                    {
                        case ENUM_HarmGrouping.harmonic_subgroups:
                            _readRadioButtonGrouping = ENUM_HarmRadio.radio_subgrouped;
                            _readHarmGroupingInterharmonics = false;
                            break;
                        case ENUM_HarmGrouping.harmonic_subgroups_interharmonic_subgroups:
                            _readRadioButtonGrouping = ENUM_HarmRadio.radio_subgrouped;
                            _readHarmGroupingInterharmonics = true;
                            break;
                        case ENUM_HarmGrouping.harmonic_groups:
                            _readRadioButtonGrouping = ENUM_HarmRadio.radio_grouped;
                            _readHarmGroupingInterharmonics = false;
                            isSupportedInterharmonics = false;          //grouped režīmam interharmonikas vispār uz pieeju nestāsta
                            break;
                        case ENUM_HarmGrouping.harmonic_components:
                            _readRadioButtonGrouping = ENUM_HarmRadio.radio_components;
                            _readHarmGroupingInterharmonics = false;
                            break;
                        case ENUM_HarmGrouping.harmonic_components_interharmonic_groups:
                            _readRadioButtonGrouping = ENUM_HarmRadio.radio_components;
                            _readHarmGroupingInterharmonics = true;
                            break;
                        default:
                            Messages.Show("ERR_UnknownHarmGroupingResponse", "WCAP_GetHarmGrouping");
                            break;
                    }

                    // The order matters. RadioButtonGrouping may override the enabling assigned
                    // just before it, because grouped forces it off and other choices re-enable it
                    // when interharmonics are supported. IsInterharmonics is set last so grouped
                    // mode cannot keep a stale true.
                    IsEnabledIncludeInterharmonics = isSupportedInterharmonics;
                    RadioButtonGrouping = _readRadioButtonGrouping;
                    IsInterharmonics = _readHarmGroupingInterharmonics;
                }
                else
                    Messages.Show("ERR_UnknownHarmGroupingResponse", "WCAP_GetHarmGrouping");
            }
        }

        /// <summary>
        /// Resets every option to disabled and then enables only the groupings listed by the
        /// device. Either interharmonic variant marks interharmonics as supported; there is no
        /// separate enable for the two plain interharmonic radio choices.
        /// </summary>
        private void enableHarmonicControls(ConfHarmGrouping readHarmGrouping)
        {
            IsEnabled_harmonic_subgroups = false;
            _isSupportedInterharmonics = false;
            IsEnabled_harmonic_groups = false;
            IsEnabled_harmonic_components = false;

            foreach (string currentValue in readHarmGrouping.harmonics_grouping.options)
            {
                if (currentValue.Equals(ENUM_HarmGrouping.harmonic_subgroups.ToString()))
                    IsEnabled_harmonic_subgroups = true;
                else if (currentValue.Equals(ENUM_HarmGrouping.harmonic_subgroups_interharmonic_subgroups.ToString()))
                    _isSupportedInterharmonics = true;
                else if (currentValue.Equals(ENUM_HarmGrouping.harmonic_components_interharmonic_groups.ToString()))
                    _isSupportedInterharmonics = true;
                else if (currentValue.Equals(ENUM_HarmGrouping.harmonic_groups.ToString()))
                    IsEnabled_harmonic_groups = true;
                else if (currentValue.Equals(ENUM_HarmGrouping.harmonic_components.ToString()))
                    IsEnabled_harmonic_components = true;
            }
        }

        /// <summary>
        /// Sends the selected item's value as the new nominal voltage and repeats the PUT for as
        /// long as the error dialog's Messages.Show call returns true. On success, both
        /// ActualNominalVoltage and the cached device value are updated, so later comparisons in
        /// the nominal voltage setters treat the new value as unchanged.
        /// </summary>
        private async void sendNominalVoltage()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                string jsonBody;

                ConfNominalVoltage tmpNomVolts = new ConfNominalVoltage();
                tmpNomVolts.nominal_voltage.value = _selectedNominalVoltage.Value;
                jsonBody = JsonSerializer.Serialize(tmpNomVolts);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangeNomVoltage = _connection.SendCommand("config/measurement/nominal_voltage", ENUM_HttpMethod.PUT, jsonBody);
                    await taskChangeNomVoltage;
                    var result = taskChangeNomVoltage.Result;
                    if (result.Success)
                    {
                        isRetryRequired = false;
                        CommonProperties.ActualNominalVoltage = tmpNomVolts.nominal_voltage.value;
                        _readNominalVoltage.nominal_voltage.value = tmpNomVolts.nominal_voltage.value;
                    }
                    else
                    {
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetNominalVoltage", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetNominalVoltage");
            }
        }

        /// <summary>
        /// Sends the selected frequency with the same retry loop, but does not re-read or update
        /// any baseline afterwards.
        /// </summary>
        private async void sendNominalFrequency()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                string jsonBody;

                ConfNominalFreq tmpNomFreq = new ConfNominalFreq();

                tmpNomFreq.nominal_frequency.value = _selectedNominalFrequency.Value;
                jsonBody = JsonSerializer.Serialize(tmpNomFreq);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangeNomFreq = _connection.SendCommand("config/measurement/nominal_frequency", ENUM_HttpMethod.PUT, jsonBody);
                    await taskChangeNomFreq;
                    var result = taskChangeNomFreq.Result;
                    if (result.Success)
                        isRetryRequired = false;
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetNominalFreq", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetNominalFreq");
            }
        }

        /// <summary>
        /// Converts the current radio choice and interharmonics flag into one grouping string and
        /// sends it. The PUT reply is applied through updateHarmGroupGUI, which resets both the
        /// baseline and the HarmGroup and Interharm change bits.
        /// </summary>
        private async void sendHarmonicsGrouping()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                string jsonBody;
                ConfHarmGrouping tempHarmGroup = new ConfHarmGrouping();
                tempHarmGroup.harmonics_grouping.value = convertHarmGroupGuiToHarmGroupEnum().ToString();

                jsonBody = JsonSerializer.Serialize(tempHarmGroup);
                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangeHarmGrouping = _connection.SendCommand("config/measurement/harmonics_grouping", ENUM_HttpMethod.PUT, jsonBody);
                    await taskChangeHarmGrouping;
                    var result = taskChangeHarmGrouping.Result;
                    if (result.Success)
                    {
                        isRetryRequired = false;
                        ConfHarmGrouping readHarmGrouping = JsonSerializer.Deserialize<ConfHarmGrouping>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updateHarmGroupGUI(readHarmGrouping);
                    }
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetHarmGrouping", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetHarmGrouping");
            }
        }

        /// <summary>
        /// Inverse of the mapping in updateHarmGroupGUI. Grouped ignores the interharmonics flag,
        /// while subgrouped and components each choose their interharmonic variant when
        /// IsInterharmonics is set.
        /// </summary>
        private ENUM_HarmGrouping convertHarmGroupGuiToHarmGroupEnum()
        {
            switch (_radioButtonGrouping)
            {
                case ENUM_HarmRadio.radio_subgrouped:
                    if (!IsInterharmonics)
                        return ENUM_HarmGrouping.harmonic_subgroups;
                    return ENUM_HarmGrouping.harmonic_subgroups_interharmonic_subgroups;
                case ENUM_HarmRadio.radio_grouped:
                    return ENUM_HarmGrouping.harmonic_groups;
                case ENUM_HarmRadio.radio_components:
                    if (!IsInterharmonics)
                        return ENUM_HarmGrouping.harmonic_components;
                    return ENUM_HarmGrouping.harmonic_components_interharmonic_groups;
                default:
                    throw new Exception(LocalizationProvider.GetString("ERR_HarmonicsGroupingUnknownState"));
            }
        }

        /// <summary>
        /// Sends the selected lamp model with the retry loop. As with frequency, no baseline is
        /// kept for this setting.
        /// </summary>
        private async void sendFlickerLampModel()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                string jsonBody;

                ConfFlickerLampModel tmpFlickerLampModel = new ConfFlickerLampModel();
                tmpFlickerLampModel.flicker_lamp_model.value = _selectedFlickerLampModel.Value;
                jsonBody = JsonSerializer.Serialize(tmpFlickerLampModel);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangeFlickerLampMode = _connection.SendCommand("config/measurement/flicker_lamp_model", ENUM_HttpMethod.PUT, jsonBody);
                    await taskChangeFlickerLampMode;
                    var result = taskChangeFlickerLampMode.Result;
                    if (result.Success)
                        isRetryRequired = false;
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetFlickerLampMode", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetFlickerLampMode");
            }
        }

        /// <summary>
        /// Builds a five-entry list: the phase range three times, the neutral range or null at
        /// index 3, and null at index 4. For example, phase auto with no neutral gives
        /// ["auto","auto","auto",null,null]. On success the reply replaces _readAmpProbes and the
        /// combos are rebuilt.
        /// </summary>
        private async void sendPhasesRange()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                ConfInputRange phaseRange = new ConfInputRange();

                phaseRange.input_range = new List<string>();
                for (int i = 0; i < 3; i++)            //čeb ieliek vismaz 3 fāzes - ja ir auto, tad noteikti ir vismaz 3
                {
                    phaseRange.input_range.Add(_selectedPhaseAmpsRange.Value);
                }
                if (_isEnabledComboRangeN)
                    phaseRange.input_range.Add(_selectedNeutralAmpsRange.Value);
                else
                    phaseRange.input_range.Add(null);
                phaseRange.input_range.Add(null);

                string jsonContent = JsonSerializer.Serialize(phaseRange);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangePhasesRange = _connection.SendCommand("config/inputs/amp_probes", ENUM_HttpMethod.PUT, jsonContent);
                    await taskChangePhasesRange;
                    var result = taskChangePhasesRange.Result;
                    if (result.Success)
                    {
                        isRetryRequired = false;
                        _readAmpProbes = JsonSerializer.Deserialize<ConfAmpProbes>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updatePhasesRangeGUI();
                    }
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetAmpsRange", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetAmpsRange");
            }
        }

        /// <summary>
        /// Sends the current ratios in the same five-entry layout as the ranges: the phase scale
        /// three times, the neutral scale or null, then null. The reply becomes the new baseline
        /// through updatePhasesScaleGUI.
        /// </summary>
        private async void updateAmpsPhasesScale()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                ConfAmpRatio phaseScale = new ConfAmpRatio();

                phaseScale.amp_ratio = new ValueFloatListRangeFloatDict();
                phaseScale.amp_ratio.value = new List<float?>();
                for (int i = 0; i < 3; i++)
                {
                    phaseScale.amp_ratio.value.Add(AmpsPhasesScale);
                }
                if (_isEnabledTextBoxScaleN)
                    phaseScale.amp_ratio.value.Add(AmpsNeutralScale);
                else
                    phaseScale.amp_ratio.value.Add(null);
                phaseScale.amp_ratio.value.Add(null);

                string jsonContent = JsonSerializer.Serialize(phaseScale);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangePhasesScale = _connection.SendCommand("config/inputs/amp_ratio", ENUM_HttpMethod.PUT, jsonContent);
                    await taskChangePhasesScale;
                    var result = taskChangePhasesScale.Result;
                    if (result.Success )
                    {
                        isRetryRequired = false;
                        _readAmpRatio = JsonSerializer.Deserialize<ConfAmpRatio>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updatePhasesScaleGUI();
                    }
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetAmpsScale", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetAmpsScale");
            }
        }

        /// <summary>
        /// Sends the voltage ratio as four entries: the phase scale three times followed by null.
        /// The reply becomes the new baseline through updateVoltageScaleGUI.
        /// </summary>
        private async void updateVoltagePhasesScale()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                ConfVoltageRatio phaseScale = new ConfVoltageRatio();

                phaseScale.voltage_ratio = new ValueFloatListRangeFloatDict();
                phaseScale.voltage_ratio.value = new List<float?>();
                for (int i = 0; i < 3; i++)
                {
                    phaseScale.voltage_ratio.value.Add(VoltsPhasesScale);
                }
                phaseScale.voltage_ratio.value.Add(null);       // šim null būs vienmēr, jo nav status headera

                string jsonContent = JsonSerializer.Serialize(phaseScale);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskChangePhasesScale = _connection.SendCommand("config/inputs/voltage_ratio", ENUM_HttpMethod.PUT, jsonContent);
                    await taskChangePhasesScale;
                    var result = taskChangePhasesScale.Result;
                    if (result.Success)
                    {
                        isRetryRequired = false;
                        _readVoltageRatio = JsonSerializer.Deserialize<ConfVoltageRatio>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updateVoltageScaleGUI();
                    }
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetVoltageScale", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetVoltageScale");
            }
        }

        /// <summary>
        /// Without an argument, the body is built from the current controls by
        /// parseMsvDataAndFillMsvList. The reply is then stored as the mains signalling baseline
        /// and pushed back into the controls.
        /// </summary>
        private async void updateMeasMainsSignalling(MeasMainsSignalling listOfMeasMSV = null)
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                string jsonContent;
                if (listOfMeasMSV == null)
                    listOfMeasMSV = parseMsvDataAndFillMsvList();
                jsonContent = JsonSerializer.Serialize(listOfMeasMSV);

                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskPutMeasMSV = _connection.SendCommand("config/measurement/mains_signalling", ENUM_HttpMethod.PUT, jsonContent);
                    await taskPutMeasMSV;
                    var result = taskPutMeasMSV.Result;
                    if (result.Success)
                    {
                        isRetryRequired = false;
                        _readMeasMSV = JsonSerializer.Deserialize<MeasMainsSignalling>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updateMeasMainsSignallingGUI();
                    }
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SetMeasMainsSignalling", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_SetMeasMainsSignalling");
            }
        }

        /// <summary>
        /// Builds exactly two entries from the controls. A disabled entry carries only enabled set
        /// to false. An enabled entry parses the displayed text, so an enabled frequency of 0,
        /// shown as empty text, fails to parse, produces a message and returns null.
        /// </summary>
        private MeasMainsSignalling parseMsvDataAndFillMsvList()
        {
            MeasMainsSignalling readMainsMsv = new MeasMainsSignalling();
            readMainsMsv.mains_signalling = new List<MainsSignallingFreq>();

            MainsSignallingFreq readMainsFreq = new MainsSignallingFreq();
            readMainsFreq.defaults = false;
            if (_isMsvFreqencyEnabled1)
            {
                if (float.TryParse(MsvFreqencyStr1, out float val))
                    readMainsFreq.frequency = val;
                else
                {
                    Messages.Show("ERR_WrongMainsSignallingFrequency", "WCAP_SetMeasMainsSignalling");
                    return null;
                }
                readMainsFreq.enabled = true;
            }
            else
                readMainsFreq.enabled = false;
            readMainsMsv.mains_signalling.Add(readMainsFreq);

            // A fresh object is created for the second entry; defaults is set false here only when
            // the entry is enabled.
            readMainsFreq = new MainsSignallingFreq();
            if (_isMsvFreqencyEnabled2)
            {
                readMainsFreq.defaults = false;
                if (float.TryParse(MsvFreqencyStr2, out float val))
                    readMainsFreq.frequency = val;
                else
                {
                    Messages.Show("ERR_WrongMainsSignallingFrequency", "WCAP_SetMeasMainsSignalling");
                    return null;
                }
                readMainsFreq.enabled = true;
            }
            else
                readMainsFreq.enabled = false;
            readMainsMsv.mains_signalling.Add(readMainsFreq);

            return readMainsMsv;
        }
        #endregion

        #region GetFirmwareLog
        /// <summary>
        /// Requests the latest firmware update status log entry, retrying while Messages.Show
        /// returns true. On success the loop ends without further use of the reply content.
        /// </summary>
        private async void sendGetFwUpdateStatusLast()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskSessionNew = _connection.SendCommand("firmware_update/status_log/last", ENUM_HttpMethod.GET);
                    await taskSessionNew;
                    var result = taskSessionNew.Result;
                    if (result.Success)
                        isRetryRequired = false;
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetFwUpdateStatus", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetFwUpdateStatus");
            }
        }

        /// <summary>
        /// Requests the full firmware update status log with the same retry loop. As with the
        /// single entry, a successful reply only ends the loop.
        /// </summary>
        private async void sendGetFwUpdateStatusList()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                bool isRetryRequired = true;
                while (isRetryRequired)
                {
                    Task<ConnectionCommandResult> taskSessionNew = _connection.SendCommand("firmware_update/status_log", ENUM_HttpMethod.GET);
                    await taskSessionNew;
                    var result = taskSessionNew.Result;
                    if (result.Success)
                        isRetryRequired = false;
                    else
                        isRetryRequired = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_GetFwUpdateStatusLog", isRetryBtnSet: true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_GetFwUpdateStatusLog");
            }
        }
        #endregion

        /// <summary>
        /// Keeps only digits, signs and characters of the UI culture's decimal separator, then
        /// parses what is left. For example, "230 V" becomes "230" and parses to 230. Input with
        /// nothing parsable, such as "V", gives -1, which lies outside any valid range.
        /// </summary>
        private float StringToUnomFloat(string nomVolt)
        {
            string decSep = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if (float.TryParse(new string(nomVolt.Where(c => char.IsDigit(c) || decSep.Contains(c) || c == '-' || c == '+').ToArray()), out float result))
                return result;
            return -1;
        }

        private void UnloadedCommand(object parameter)
        {
        }

        /// <summary>
        /// The Apply button path; it does the same as calling SaveTabData directly.
        /// </summary>
        private void ApplyCommand(object parameter)
        {
            SaveTabData();
        }

        /// <summary>
        /// Each field has its own power of two, so several pending edits combine. For example, an
        /// edited voltage ratio together with a changed phase range gives 1 | 2 = 3. None means
        /// nothing differs from the device.
        /// </summary>
        [Flags]
        private enum EnumIsChanged
        {
            None = 0,
            VoltageScale = 1,
            AmpsRangePhases = 2,
            AmpsScalePhases = 4,
            AmpsRangeNeutral = 8,
            AmpsScaleNeutral = 16,
            HarmGroup = 32,
            Interharm = 64,
            MSV_Freq_1 = 128,
            MSV_Freq_1_Enabled = 256,
            MSV_Freq_2 = 512,
            MSV_Freq_2_Enabled = 1024,
        }

        /// <summary>
        /// Values match the EnumIsChanged bit for the same field, and VoltageInput adds bit 2048
        /// for the custom nominal voltage text. NOT means every validated field passed.
        /// </summary>
        [Flags]
        private enum EnumIsInvalid
        {
            NOT = 0,
            VoltageScale = 1,
            AmpsScalePhases = 4,
            AmpsScaleNeutral = 16,
            MSV_Freq_1 = 128,
            MSV_Freq_2 = 512,
            VoltageInput = 2048,
        }
    }
}
