/*
 * Holds the state shared between the setup program's tabs and its main window: instrument
 * identity, phase colours and labels, channel and phasor visibility, the chosen study and
 * topology, nominal voltage and limits, battery, memory, Wi-Fi and session status, and the set of
 * tabs with unsaved edits. Most properties store a field and report changes through the base
 * class's SetProperty or RaisePropertyChanged, while the bool IsVisible wrappers only convert to
 * and from their Visibility twins. A second channel, this class's own PropertyChanged event,
 * carries what notifyPropertyChanged raises: state signals whose names match read-only getters in
 * the change-signal region, and write-only commands that ask a listener to close a window or
 * refresh data. The session tooltip is rebuilt from localized strings whenever SessionActivity
 * changes, and when an end time arrives during an active session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;


namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// This enum defines session activity - unified for both instruments
    /// </summary>
    public enum ENUM_SessionActivity
    { 
        /// <summary>
        /// unknown is what _sessionActivity starts as; actualizeSessionActivityTooltipString turns
        /// it, like any value other than no and active, into an empty tooltip.
        /// </summary>
        unknown, no, active
    }

    /// <summary>
    /// Common Tabs Properties (variables)
    /// </summary>
    class TabsCommonProperties : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Hides the base class's event with a second one that only notifyPropertyChanged raises.
        /// Handlers attached through a TabsCommonProperties reference hear the change signals and
        /// commands, while changes made through SetProperty and RaisePropertyChanged travel on the
        /// base class's channel, which base code raises without seeing this event.
        /// </summary>
        new public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing fields for the phase display properties. Colours are kept as strings, and each
        /// Visibility field starts at its default, Visible, until a setter changes it.
        /// </summary>
        private string _colorPhase1;
        private string _colorPhase2;
        private string _colorPhase3;
        private string _colorPhaseN;
        private string _backgroundColorPhase1;
        private string _backgroundColorPhase2;
        private string _backgroundColorPhase3;
        private Visibility _visibilityMapVoltsChannel1;
        private Visibility _visibilityMapVoltsChannel2;
        private Visibility _visibilityMapVoltsChannel3;
        private Visibility _visibilityMapAmpsChannel1;
        private Visibility _visibilityMapAmpsChannel2;
        private Visibility _visibilityMapAmpsChannel3;
        private Visibility _visibilityChannel1;
        private Visibility _visibilityChannel2;
        private Visibility _visibilityChannel3;
        private Visibility _visibilityChannelN;
        private Visibility _visibilityVoltage;
        private Visibility _visibilityPower;
        private Visibility _visibilityVoltage1;
        private Visibility _visibilityVoltage2;
        private Visibility _visibilityVoltage3;
        private Visibility _visivilityShowVoltagePhasors;
        /// <summary>
        /// Both tab-enable flags start false until a setter changes them.
        /// </summary>
        private bool _isEnabledEventTriggersTAB;
        private bool _isEnabledAuxProbesTAB;
        private double _backgroundAnglePhase2;
        private double _backgroundAnglePhase3;
        private Visibility _visibilityBackgroundPhase2;
        private Visibility _visibilityBackgroundPhase3;
        private Visibility _visibilityAmpsVectorsPhase1;
        private Visibility _visibilityAmpsVectorsPhase2;
        private Visibility _visibilityAmpsVectorsPhase3;
        private Visibility _visibilityVoltsVectorsPhase1;
        private Visibility _visibilityVoltsVectorsPhase2;
        private Visibility _visibilityVoltsVectorsPhase3;
        private Visibility _visibilityPhase2SplitLabel;
        private Visibility _visibilityPhase2Label;
        private Visibility _visibilityPhase3Label;

        // INSTRUMENT PROPERTIES //
        //////////////////////////////////////////
        private string _instrumentName = "A";
        /// <summary>
        /// Like most properties here, the setter hands SetProperty an equality test against the
        /// field, the assignment and the name the change is reported under; that string must be
        /// kept equal to the property name whenever either is renamed.
        /// </summary>
        public string InstrumentName
        {
            get { return _instrumentName; } set { SetProperty(() => _instrumentName == value, () => _instrumentName = value, "InstrumentName"); }
        }
        //////////////////////////////////////////

        private string _serialNumber = "B";
        public string SerialNumber
        {
            get { return _serialNumber; } set { SetProperty(() => _serialNumber == value, () => _serialNumber = value, "SerialNumber"); }
        }

        private string _firmwareVersion = "C";
        public string FWVersion
        {
            get { return _firmwareVersion; } set { SetProperty(() => _firmwareVersion == value, () => _firmwareVersion = value, "FWVersion"); }
        }

        private string _instrumentType = "174x";
        public string InstrumentType
        {
            get { return _instrumentType; } set { SetProperty(() => _instrumentType == value, () => _instrumentType = value, "InstrumentType"); }
        }

        /// <summary>
        /// An auto-property: setting it raises no change notification on either channel, so readers
        /// must fetch it again themselves.
        /// </summary>
        public bool IsRhapsody { get; set; }

        /// <summary>
        /// Phase colours are stored as text and compared as strings, so only a different string
        /// counts as a change.
        /// </summary>
        public string ColorPhase1
        {
            get { return _colorPhase1; }
            set { SetProperty(() => _colorPhase1 == value, () => _colorPhase1 = value, "ColorPhase1"); }
        }

        public string ColorPhase2
        {
            get { return _colorPhase2; }
            set { SetProperty(() => _colorPhase2 == value, () => _colorPhase2 = value, "ColorPhase2"); }
        }

        public string ColorPhase3
        {
            get { return _colorPhase3; }
            set { SetProperty(() => _colorPhase3 == value, () => _colorPhase3 = value, "ColorPhase3"); }
        }

        public string ColorPhaseN
        {
            get { return _colorPhaseN; }
            set { SetProperty(() => _colorPhaseN == value, () => _colorPhaseN = value, "ColorPhaseN"); }
        }

        public string BackgroundColorPhase1
        {
            get { return _backgroundColorPhase1; }
            set { SetProperty(() => _backgroundColorPhase1 == value, () => _backgroundColorPhase1 = value, "BackgroundColorPhase1"); }
        }

        public string BackgroundColorPhase2
        {
            get { return _backgroundColorPhase2; }
            set { SetProperty(() => _backgroundColorPhase2 == value, () => _backgroundColorPhase2 = value, "BackgroundColorPhase2"); }
        }

        public string BackgroundColorPhase3
        {
            get { return _backgroundColorPhase3; }
            set { SetProperty(() => _backgroundColorPhase3 == value, () => _backgroundColorPhase3 = value, "BackgroundColorPhase3"); }
        }

        /// <summary>
        /// The phase 2 and 3 background, label and split-label visibilities are separate flags;
        /// setting one never touches another.
        /// </summary>
        public Visibility Visibility_BackgroundPhase2
        {
            get { return _visibilityBackgroundPhase2; }
            set { SetProperty(() => _visibilityBackgroundPhase2 == value, () => _visibilityBackgroundPhase2 = value, "Visibility_BackgroundPhase2"); }
        }

        public Visibility Visibility_BackgroundPhase3
        {
            get { return _visibilityBackgroundPhase3; }
            set { SetProperty(() => _visibilityBackgroundPhase3 == value, () => _visibilityBackgroundPhase3 = value, "Visibility_BackgroundPhase3"); }
        }

        public Visibility Visibility_Phase2Label
        {
            get { return _visibilityPhase2Label; }
            set { SetProperty(() => _visibilityPhase2Label == value, () => _visibilityPhase2Label = value, "Visibility_Phase2Label"); }
        }

        public Visibility Visibility_Phase3Label
        {
            get { return _visibilityPhase3Label; }
            set { SetProperty(() => _visibilityPhase3Label == value, () => _visibilityPhase3Label = value, "Visibility_Phase3Label"); }
        }

        public Visibility Visibility_Phase2SplitLabel
        {
            get { return _visibilityPhase2SplitLabel; }
            set { SetProperty(() => _visibilityPhase2SplitLabel == value, () => _visibilityPhase2SplitLabel = value, "Visibility_Phase2SplitLabel"); }
        }

        /// <summary>
        /// Angles are doubles compared with ==, so any difference, however small, counts as a
        /// change and is reported.
        /// </summary>
        public double BackgroundAnglePhase2
        {
            get { return _backgroundAnglePhase2; }
            set { SetProperty(() => _backgroundAnglePhase2 == value, () => _backgroundAnglePhase2 = value, "BackgroundAnglePhase2"); }
        }

        public double BackgroundAnglePhase3
        {
            get { return _backgroundAnglePhase3; }
            set { SetProperty(() => _backgroundAnglePhase3 == value, () => _backgroundAnglePhase3 = value, "BackgroundAnglePhase3"); }
        }

        /// <summary>
        /// Current and voltage vector visibilities are kept per phase as six independent flags;
        /// setting the flag for phase 1 leaves phases 2 and 3 as they were.
        /// </summary>
        public Visibility Visibility_AmpsVectorsPhase1
        {
            get { return _visibilityAmpsVectorsPhase1; }
            set { SetProperty(() => _visibilityAmpsVectorsPhase1 == value, () => _visibilityAmpsVectorsPhase1 = value, "Visibility_AmpsVectorsPhase1"); }
        }

        public Visibility Visibility_AmpsVectorsPhase2
        {
            get { return _visibilityAmpsVectorsPhase2; }
            set { SetProperty(() => _visibilityAmpsVectorsPhase2 == value, () => _visibilityAmpsVectorsPhase2 = value, "Visibility_AmpsVectorsPhase2"); }
        }

        public Visibility Visibility_AmpsVectorsPhase3
        {
            get { return _visibilityAmpsVectorsPhase3; }
            set { SetProperty(() => _visibilityAmpsVectorsPhase3 == value, () => _visibilityAmpsVectorsPhase3 = value, "Visibility_AmpsVectorsPhase3"); }
        }

        public Visibility Visibility_VoltsVectorsPhase1
        {
            get { return _visibilityVoltsVectorsPhase1; }
            set { SetProperty(() => _visibilityVoltsVectorsPhase1 == value, () => _visibilityVoltsVectorsPhase1 = value, "Visibility_VoltsVectorsPhase1"); }
        }

        public Visibility Visibility_VoltsVectorsPhase2
        {
            get { return _visibilityVoltsVectorsPhase2; }
            set { SetProperty(() => _visibilityVoltsVectorsPhase2 == value, () => _visibilityVoltsVectorsPhase2 = value, "Visibility_VoltsVectorsPhase2"); }
        }

        public Visibility Visibility_VoltsVectorsPhase3
        {
            get { return _visibilityVoltsVectorsPhase3; }
            set { SetProperty(() => _visibilityVoltsVectorsPhase3 == value, () => _visibilityVoltsVectorsPhase3 = value, "Visibility_VoltsVectorsPhase3"); }
        }

        /// <summary>
        /// Holds no state of its own: the getter converts VisibilityMapVoltsChannel1 back through
        /// BooleanToHidden and the setter converts the bool and assigns that property. A change is
        /// therefore reported under "VisibilityMapVoltsChannel1", not under this property's name.
        /// Each IsVisible property below repeats this pairing with its own Visibility twin.
        /// </summary>
        public bool IsVisibleMapVoltsChannel1
        {
            get { return BooleanToHidden.ConvertBack(VisibilityMapVoltsChannel1); }
            set { VisibilityMapVoltsChannel1 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityMapVoltsChannel1
        {
            get { return _visibilityMapVoltsChannel1; }
            set
            {
                SetProperty(() => _visibilityMapVoltsChannel1 == value, () => _visibilityMapVoltsChannel1 = value, "VisibilityMapVoltsChannel1");
            }
        }

        public bool IsVisibleMapVoltsChannel2
        {
            get { return BooleanToHidden.ConvertBack(VisibilityMapVoltsChannel2); }
            set { VisibilityMapVoltsChannel2 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityMapVoltsChannel2
        {
            get { return _visibilityMapVoltsChannel2; }
            set
            {
                SetProperty(() => _visibilityMapVoltsChannel2 == value, () => _visibilityMapVoltsChannel2 = value, "VisibilityMapVoltsChannel2");
            }
        }

        public bool IsVisibleMapVoltsChannel3
        {
            get { return BooleanToHidden.ConvertBack(VisibilityMapVoltsChannel3); }
            set { VisibilityMapVoltsChannel3 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityMapVoltsChannel3
        {
            get { return _visibilityMapVoltsChannel3; }
            set
            {
                SetProperty(() => _visibilityMapVoltsChannel3 == value, () => _visibilityMapVoltsChannel3 = value, "VisibilityMapVoltsChannel3");
            }
        }

        public bool IsVisibleMapAmpsChannel1
        {
            get { return BooleanToHidden.ConvertBack(VisibilityMapAmpsChannel1); }
            set { VisibilityMapAmpsChannel1 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityMapAmpsChannel1
        {
            get { return _visibilityMapAmpsChannel1; }
            set
            {
                SetProperty(() => _visibilityMapAmpsChannel1 == value, () => _visibilityMapAmpsChannel1 = value, "VisibilityMapAmpsChannel1");
            }
        }

        public bool IsVisibleMapAmpsChannel2
        {
            get { return BooleanToHidden.ConvertBack(VisibilityMapAmpsChannel2); }
            set { VisibilityMapAmpsChannel2 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityMapAmpsChannel2
        {
            get { return _visibilityMapAmpsChannel2; }
            set
            {
                SetProperty(() => _visibilityMapAmpsChannel2 == value, () => _visibilityMapAmpsChannel2 = value, "VisibilityMapAmpsChannel2");
            }
        }

        public bool IsVisibleMapAmpsChannel3
        {
            get { return BooleanToHidden.ConvertBack(VisibilityMapAmpsChannel3); }
            set { VisibilityMapAmpsChannel3 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityMapAmpsChannel3
        {
            get { return _visibilityMapAmpsChannel3; }
            set
            {
                SetProperty(() => _visibilityMapAmpsChannel3 == value, () => _visibilityMapAmpsChannel3 = value, "VisibilityMapAmpsChannel3");
            }
        }

        /// <summary>
        /// Unlike the other bool wrappers, this one goes through BooleanToCollapsed instead of
        /// BooleanToHidden; in WPF a Collapsed element gives up its layout space while a Hidden one
        /// keeps it.
        /// </summary>
        public bool IsVisibleChannelN
        {
            get { return BooleanToCollapsed.ConvertBack(VisibilityChannelN); }
            set { VisibilityChannelN = BooleanToCollapsed.Convert(value); }
        }

        public Visibility VisibilityChannelN
        {
            get { return _visibilityChannelN; }
            set
            {
                SetProperty(() => _visibilityChannelN == value, () => _visibilityChannelN = value, "VisibilityChannelN");
            }
        }

        /// <summary>
        /// Voltage and power views pair with their bool wrappers through BooleanToHidden too;
        /// writing the bool reports only the Visibility name.
        /// </summary>
        public bool IsVisibleVoltage
        {
            get { return BooleanToHidden.ConvertBack(VisibilityVoltage); }
            set { VisibilityVoltage = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityVoltage
        {
            get { return _visibilityVoltage; }
            set { SetProperty(() => _visibilityVoltage == value, () => _visibilityVoltage = value, "VisibilityVoltage"); }
        }

        public bool IsVisiblePower
        {
            get { return BooleanToHidden.ConvertBack(VisibilityPower); }
            set { VisibilityPower = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityPower
        {
            get { return _visibilityPower; }
            set
            {
                SetProperty(() => _visibilityPower == value, () => _visibilityPower = value, "VisibilityPower");
            }
        }

        public bool IsVisibleVoltage1
        {
            get { return BooleanToHidden.ConvertBack(VisibilityVoltage1); }
            set { VisibilityVoltage1 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityVoltage1
        {
            get { return _visibilityVoltage1; }
            set
            {
                SetProperty(() => _visibilityVoltage1 == value, () => _visibilityVoltage1 = value, "VisibilityVoltage1");
            }
        }

        public bool IsVisibleVoltage2
        {
            get { return BooleanToHidden.ConvertBack(VisibilityVoltage2); }
            set { VisibilityVoltage2 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityVoltage2
        {
            get { return _visibilityVoltage2; }
            set
            {
                SetProperty(() => _visibilityVoltage2 == value, () => _visibilityVoltage2 = value, "VisibilityVoltage2");
            }
        }

        public bool IsVisibleVoltage3
        {
            get { return BooleanToHidden.ConvertBack(VisibilityVoltage3); }
            set { VisibilityVoltage3 = BooleanToHidden.Convert(value); }
        }

        public Visibility VisibilityVoltage3
        {
            get { return _visibilityVoltage3; }
            set
            {
                SetProperty(() => _visibilityVoltage3 == value, () => _visibilityVoltage3 = value, "VisibilityVoltage3");
            }
        }

        /// <summary>
        /// The three channel Visibility properties have no bool wrapper, unlike VisibilityChannelN,
        /// so callers set the Visibility value directly.
        /// </summary>
        public Visibility VisibilityChannel1
        {
            get { return _visibilityChannel1; }
            set { SetProperty(() => _visibilityChannel1 == value, () => _visibilityChannel1 = value, "VisibilityChannel1"); }
        }

        public Visibility VisibilityChannel2
        {
            get { return _visibilityChannel2; }
            set { SetProperty(() => _visibilityChannel2 == value, () => _visibilityChannel2 = value, "VisibilityChannel2"); }
        }

        public Visibility VisibilityChannel3
        {
            get { return _visibilityChannel3; }
            set { SetProperty(() => _visibilityChannel3 == value, () => _visibilityChannel3 = value, "VisibilityChannel3"); }
        }

        public Visibility VisivilityShowVoltagePhasors
        {
            get { return _visivilityShowVoltagePhasors; }
            set
            {
                SetProperty(() => _visivilityShowVoltagePhasors == value, () => _visivilityShowVoltagePhasors = value, "VisivilityShowVoltagePhasors");
            }
        }

        public bool TabEventTriggers_IsEnabled
        {
            get { return _isEnabledEventTriggersTAB; }
            set { SetProperty(() => _isEnabledEventTriggersTAB == value, () => _isEnabledEventTriggersTAB = value, "TabEventTriggers_IsEnabled"); }
        }

        public bool TabAuxProbes_IsEnabled
        {
            get { return _isEnabledAuxProbesTAB; }
            set { SetProperty(() => _isEnabledAuxProbesTAB == value, () => _isEnabledAuxProbesTAB = value, "TabAuxProbes_IsEnabled"); }
        }

        /// <summary>
        /// String contains user selected study name - same for 1743 and 1744
        /// </summary>
        public String SelectedStudy
        {
            get
            {
                // Backed by _selectedStudy, declared further down; it stays null until a study is
                // set.
                return _selectedStudy;
            }
            set
            {
                SetProperty(() => _selectedStudy == value, () => _selectedStudy = value, "SelectedStudy");
            }
        }

        /// <summary>
        /// String contains user selected topology name - same for 1743 and 1744
        /// </summary>
        public String SelectedTopology
        {
            get
            {
                return _selectedTopology;
            }
            set
            {
                SetProperty(() => _selectedTopology == value, () => _selectedTopology = value, "SelectedTopology");
            }
        }

        /// <summary>
        /// The three N width values are ints backed by fields declared near the end of the class,
        /// and all start at 0.
        /// </summary>
        public int MinWidthValueN
        {
            get { return _minWidthValueN; }
            set { SetProperty(() => _minWidthValueN == value, () => _minWidthValueN = value, "MinWidthValueN"); }
        }

        public int MinWidthUnitN
        {
            get { return _minWidthUnitN; }
            set { SetProperty(() => _minWidthUnitN == value, () => _minWidthUnitN = value, "MinWidthUnitN"); }
        }

        public int WidthValueGapN
        {
            get { return _widthValueGapN; }
            set { SetProperty(() => _widthValueGapN == value, () => _widthValueGapN = value, "WidthValueGapN"); }
        }

        private string _selectedStudy;
        private string _selectedTopology;

        /// <summary>
        /// Property is set by TABStudySettings when topology is changed by user
        /// </summary>
        public string SelectedTopologyKey
        {
            get
            {
                return _selectedTopologyKey;
            }
            set
            {
                // A null value is ignored, so once set the key cannot be cleared, and setting the
                // same key again raises nothing. A real change is announced only as
                // "TopologyChanged" on this class's own event, not under "SelectedTopologyKey";
                // the TopologyChanged getter returns the key, so handlers read the new key there.
                if (value != null && _selectedTopologyKey != value) 
                {
                    _selectedTopologyKey = value;
                    this.notifyPropertyChanged("TopologyChanged");
                }
            }
        }
        private string _selectedTopologyKey;

        /// <summary>
        /// Actual Nominal Votlage - used to refresh Limits when Probe or NominalVoltage is changed
        /// </summary>
        public float ActualNominalVoltage
        {
            get
            {
                return _actualNominalVoltage;
            }
            set
            {
                // Compared as float, so a change as small as 230 to 230.1 still raises all seven
                // signals on this class's own event. Each name matches a getter in the
                // change-signal region that returns this voltage, so a handler reads the fresh
                // value whichever name it receives.
                if (value != _actualNominalVoltage)
                {
                    _actualNominalVoltage = value;

                    notifyPropertyChanged("DipLimitVoltageStr");
                    notifyPropertyChanged("SwellLimitVoltageStr");
                    notifyPropertyChanged("InterruptionLimitVoltageStr");

                    notifyPropertyChanged("RvcLimitVoltageStr");

                    notifyPropertyChanged("WaveformDevLimitVoltageStr");
                    notifyPropertyChanged("MainsSignallingLimitVoltageStr");
                    
                    notifyPropertyChanged("NominalVoltage");
                }
            }
        }
        /// <summary>
        /// Starts at 0, so a first assignment of any non-zero voltage raises the signals, while
        /// assigning 0 first raises nothing.
        /// </summary>
        private float _actualNominalVoltage;

        /// <summary>
        /// Active Over Voltage Limit - used NominalVoltageViewModel for set values
        /// </summary>
        public float? ActiveOverVoltageLimit
        {
            get
            {
                return _activeOverVoltageLimit;
            }
            set
            {
                // == on float? is true when both sides are null, so null to null raises nothing,
                // while null to 0 or 0 to null counts as a change.
                SetProperty(() => _activeOverVoltageLimit == value, () => _activeOverVoltageLimit = value, "ActiveOverVoltageLimit");
            }
        }
        private float? _activeOverVoltageLimit;

        /// <summary>
        /// Active UnderVoltage Limit - used NominalVoltageViewModel for set values
        /// </summary>
        public float? ActiveUnderVoltageLimit
        {
            get
            {
                return _activeUnderVoltageLimit;
            }
            set
            {
                SetProperty(() => _activeUnderVoltageLimit == value, () => _activeUnderVoltageLimit = value, "ActiveUnderVoltageLimit");
            }
        }
        private float? _activeUnderVoltageLimit;

        /// <summary>
        /// Is some Frequency Threshold Event configured?
        /// Used for Threshold Events Bitmask NTF
        /// </summary>
        public bool IsMsvFreqConfigured
        {
            get
            {
                return _isMsvFreqConfigured;
            }
            set
            {
                // Only a real change is announced, and only as "MsvFreqConfigChanged" on this
                // class's own event; the getter of that name returns the same flag.
                if (value != _isMsvFreqConfigured)
                {
                    _isMsvFreqConfigured = value;
                    this.notifyPropertyChanged("MsvFreqConfigChanged");
                }
            }
        }
        private bool _isMsvFreqConfigured;

        /// <summary>
        /// Is Mains Signalling enabled?
        /// Used for MSV 3s bit Event Bitmask NTF
        /// </summary>
        public bool IsMsvEventEnabled
        {
            get
            {
                return _isMsvEventConfigured;
            }
            set
            {
                // Reads and writes _isMsvEventConfigured; a change is announced only as
                // "MsvEventConfigChanged" on this class's own event.
                if (value != _isMsvEventConfigured)
                {
                    _isMsvEventConfigured = value;
                    this.notifyPropertyChanged("MsvEventConfigChanged");
                }
            }
        }
        private bool _isMsvEventConfigured;

        /// <summary>
        /// Is Mains Signalling enabled?
        /// Used for MSV 3s bit State Bitmask NTF
        /// </summary>
        public bool IsMsv3SecEnabled
        {
            get
            {
                return _isMsv3SecChecked;
            }
            set
            {
                // Reads and writes _isMsv3SecChecked; a change is announced only as
                // "Msv3SecStateChanged" on this class's own event.
                if (value != _isMsv3SecChecked)
                {
                    _isMsv3SecChecked = value;
                    this.notifyPropertyChanged("Msv3SecStateChanged");
                }
            }
        }
        private bool _isMsv3SecChecked;

        /// <summary>
        /// ToolTip_MemoryUsed is displayed beside battery in MainWindow.xaml.
        /// </summary>
        public String ToolTip_MemoryUsed // tooltip for battery&memory
        {
            get
            {
                return _toolTipMemoryUsed;
            }
            // Also written by the UsedMemory setter, which rebuilds the text each time the
            // percentage changes; a value set here directly is replaced at the next such change.
            set { SetProperty(() => _toolTipMemoryUsed == value, () => _toolTipMemoryUsed = value, "ToolTip_MemoryUsed"); }
        }
        private string _toolTipMemoryUsed;

        public string[] Property_PhaseLabel
        {
            get { return _phaseLabel; }
            // Arrays compare by reference with ==, so editing the elements of the current array in
            // place and assigning it again raises nothing; a new array must be assigned for the
            // change to be reported, even if its contents are equal.
            set { SetProperty(() => _phaseLabel == value, () => _phaseLabel = value, "Property_PhaseLabel"); }
        }
        private string[] _phaseLabel;

        public string[] AmpsPhaseLabel
        {
            get { return _ampsPhaseLabel; }
            set { SetProperty(() => _ampsPhaseLabel == value, () => _ampsPhaseLabel = value, "AmpsPhaseLabel"); }
        }
        private string[] _ampsPhaseLabel;

        public string[] Property_InputLabel
        {
            get { return _inputLabel; }
            set { SetProperty(() => _inputLabel == value, () => _inputLabel = value, "Property_InputLabel"); }
        }
        private string[] _inputLabel;

        /// <summary>
        /// Get used memory in %
        /// </summary>
        public int UsedMemory
        {
            get { return _memoryUsed; }
            set 
            { 
                // Starting from -1 means the first real reading, even 0, differs and builds the
                // tooltip. Example: setting 42 stores 42, sets ToolTip_MemoryUsed to the localized
                // "VIEW3_14" text followed by ": 42%", and only then reports UsedMemory, so
                // listeners of UsedMemory already find the new tooltip.
                if (_memoryUsed != value)
                {
                _memoryUsed = value;
                ToolTip_MemoryUsed = LocalizationProvider.GetString("VIEW3_14") + ": " + _memoryUsed + "%";
                RaisePropertyChanged("UsedMemory");
                }
            }
        }
        /// <summary>
        /// -1 marks that no reading has arrived; being negative it is no percentage, so any
        /// reported value replaces it.
        /// </summary>
        private int _memoryUsed = -1; // no defined value

        /// <summary>
        /// Get Battery status in %
        /// </summary>
        public int BatteryStatus
        {
            // Starts at 0, unlike UsedMemory, so a first reading of 0 is not reported as a change.
            get { return _batteryStatus; }
            set { SetProperty(() => _batteryStatus == value, () => _batteryStatus = value, "BatteryStatus"); }
        }
        private int _batteryStatus;

        /// <summary>
        /// Return WiFi strength
        /// </summary>
        public int WifiStrength
        {
            // Also starts at 0, so a first strength of 0 raises nothing.
            get { return _wifiStrength; }
            set { SetProperty(() => _wifiStrength == value, () => _wifiStrength = value, "WifiStrength"); }
        }
        private int _wifiStrength;

        // Get SessionActiity 
        public ENUM_SessionActivity SessionActivity
        {
            get { return _sessionActivity; }
            set
            {
                // On a change the tooltip text is rebuilt first, then SessionActivity is reported
                // on the base channel and "SessionActivityChanged" on this class's own event, so
                // either kind of listener finds the new text already in place. Setting the same
                // value again does nothing, not even the log line.
                if (_sessionActivity != value)
                {
                    _sessionActivity = value;

                    actualizeSessionActivityTooltipString(_sessionActivity);

                    RaisePropertyChanged("SessionActivity");
                    notifyPropertyChanged("SessionActivityChanged");
                }
            }
        }
        /// <summary>
        /// Starts as unknown, so assigning unknown first raises nothing and leaves the tooltip null
        /// rather than empty.
        /// </summary>
        private ENUM_SessionActivity _sessionActivity = ENUM_SessionActivity.unknown;

        /// <summary>
        /// Read-only alias of the same field as SessionActivity; this class never raises a change
        /// under its own name.
        /// </summary>
        public ENUM_SessionActivity TooltipSessionActivity
        {
            get { return _sessionActivity; }
        }
        public string EndTimeOfActiveSession
        {
            get { return _endTimeOfActiveSession; }
            set
            {
                // A new end time rebuilds the tooltip only when it is non-empty and a session is
                // active. Set earlier, it is stored and picked up when SessionActivity becomes
                // active. Clearing it to null or empty rebuilds nothing, so the text keeps the old
                // end time until SessionActivity next changes. The property itself is never
                // reported as changed.
                if (_endTimeOfActiveSession != value)
                {
                    _endTimeOfActiveSession = value;

                    if (!string.IsNullOrEmpty(_endTimeOfActiveSession) && _sessionActivity.Equals(ENUM_SessionActivity.active))
                    {
                        actualizeSessionActivityTooltipString(_sessionActivity);
                    }
                }
            }
        }
        private string _endTimeOfActiveSession;

        private void actualizeSessionActivityTooltipString(ENUM_SessionActivity sessionActivity)
        {
            // Each call writes one tab-separated info line: a round-trip ("o") timestamp, fixed
            // location fields, the tick count from its eighth character on, which drops the slowly
            // changing leading digits, and the activity name.
            Messages.Log(ENUM_Log.info, DateTime.Now.ToString("o") + "\tTabsCommonProperties.cs\tSessionActivity\t338\tCommonProperties\tactualizeSessionActivityTooltipString\tVAL\t"+DateTime.Now.Ticks.ToString().Substring(7)+"\tsession aktivity: " + sessionActivity.ToString());

            // Writes the field directly rather than through the TooltipSessionActivityTxt setter,
            // then always raises TooltipSessionActivityTxt, even when the rebuilt text equals the
            // old one. Example: active with end time "T" gives the localized started text, then "
            // ( ", the localized end-at text, a space, "T" and " )".
            if (sessionActivity.Equals(ENUM_SessionActivity.no))
            {
                this._tooltipSessionActivity = LocalizationProvider.GetString("TXT_MonitoringIsStopped");
            }
            else if(sessionActivity.Equals(ENUM_SessionActivity.active))
            {
                this._tooltipSessionActivity = LocalizationProvider.GetString("TXT_MonitoringIsStarted");

                if (!string.IsNullOrEmpty(this._endTimeOfActiveSession))
                {
                    this._tooltipSessionActivity += " ( " + LocalizationProvider.GetString("TXT_EndTimeAt") + " " + this._endTimeOfActiveSession + " )";
                }
            }
            else
            {
                // unknown, or any value other than no and active, clears the text.
                this._tooltipSessionActivity = string.Empty;
            }

            RaisePropertyChanged("TooltipSessionActivityTxt");
        }

        public string TooltipSessionActivityTxt
        {
            get {
                return this._tooltipSessionActivity; 
            }
            set
            {
                // A value set here is overwritten at the next rebuild, when SessionActivity
                // changes or an end time arrives for an active session.
                SetProperty(() => _tooltipSessionActivity == value, () => _tooltipSessionActivity = value, "TooltipSessionActivityTxt");
            }
        }
        /// <summary>
        /// Null until SessionActivity first changes or a value is set through
        /// TooltipSessionActivityTxt.
        /// </summary>
        private string _tooltipSessionActivity;

        /// <summary>
        /// Uuid of active session
        /// </summary>
        public string ActiveSessionUuid
        {
            get { return _activeSessionUuid; }
            set
            {
                // Stores the value without any change notification; the comparison only guards the
                // assignment.
                if (_activeSessionUuid != value)
                {
                    _activeSessionUuid = value;
                }
            }
        }
        private string _activeSessionUuid;

        /// <summary>
        /// Backing fields for the three N width properties; all start at 0.
        /// </summary>
        private int _minWidthValueN;
        private int _minWidthUnitN;
        private int _widthValueGapN;
        /// <summary>
        /// Set to setupWnd to close the setup window
        /// Set to mainWnd to close the main window
        /// Used in MainWindowViewModel
        /// </summary>
        public ENUM_CloseWindow CloseWindow
        {
            set
            {
                // Write-only and stateless: the value is turned into a command on this class's own
                // event, "CloseSetupWindow" for setupWnd and "ClosePQSetup" for mainWnd; any other
                // value raises nothing. Neither name has a matching property, so handlers act on
                // the name alone.
                switch (value)
                {
                    case ENUM_CloseWindow.setupWnd: notifyPropertyChanged("CloseSetupWindow"); break;
                    case ENUM_CloseWindow.mainWnd: notifyPropertyChanged("ClosePQSetup"); break;
                }
            }
        }

        /// <summary>
        /// Set to True to re-colect all data on instrument
        /// Used in MainWindowViewModel
        /// </summary>
        public bool UpdateAllData
        {
            set
            {
                // Write-only: each true raises the signal again, since nothing is stored, and
                // false is ignored. UpdateIndicators, DisableUpdateIndicators and ChangedStudyType
                // below follow the same rule.
                if (value)
                {
                    notifyPropertyChanged("UpdateAllData");
                }
            }
        }

        /// <summary>
        /// Set to True to update alerts or battery/memory
        /// Used in MainWindowViewModel
        /// </summary>
        public bool UpdateIndicators
        {
            set
            {
                if (value)
                {
                    notifyPropertyChanged("UpdateIndicators");
                }
            }
        }

        /// <summary>
        /// Set to True to disable updating of alerts or battery/memory
        /// Used in MainWindowViewModel
        /// </summary>
        public bool DisableUpdateIndicators
        {
            set
            {
                if (value)
                {
                    // False is ignored here too, so this property cannot itself announce that
                    // indicator updates may resume.
                    notifyPropertyChanged("DisableUpdateIndicators");
                }
            }
        }

        /// <summary>
        /// Set to True to update studyType PQInspector vs ..., responsible for All form view enable/disable
        /// </summary>
        public bool ChangedStudyType
        {
            set
            {
                if (value)
                {
                    notifyPropertyChanged("ChangedStudyType");
                }
            }
        }

        #region Change signals
        // Names raised by notifyPropertyChanged and matched by the tabs through nameof. Each gives
        // the value whose change it announces.

        public string TopologyChanged => SelectedTopologyKey;
        /// <summary>
        /// These getters keep no state and only read their source property, so they return whatever
        /// it holds when the handler reads, which may be later than the signal was raised.
        /// </summary>
        public ENUM_SessionActivity SessionActivityChanged => SessionActivity;
        public bool MsvFreqConfigChanged => IsMsvFreqConfigured;
        public bool MsvEventConfigChanged => IsMsvEventEnabled;
        public bool Msv3SecStateChanged => IsMsv3SecEnabled;
        public float NominalVoltage => ActualNominalVoltage;

        // The event limits in volts are computed by the tabs from the nominal voltage, which
        // these signals carry.
        public string DipLimitVoltageStr => ActualNominalVoltage.ToString(System.Globalization.CultureInfo.CurrentCulture);
        /// <summary>
        /// All six return the same text, the nominal voltage formatted in the current culture:
        /// 230.5 reads as "230.5" under en-US and "230,5" under de-DE.
        /// </summary>
        public string SwellLimitVoltageStr => ActualNominalVoltage.ToString(System.Globalization.CultureInfo.CurrentCulture);
        public string InterruptionLimitVoltageStr => ActualNominalVoltage.ToString(System.Globalization.CultureInfo.CurrentCulture);
        public string RvcLimitVoltageStr => ActualNominalVoltage.ToString(System.Globalization.CultureInfo.CurrentCulture);
        public string WaveformDevLimitVoltageStr => ActualNominalVoltage.ToString(System.Globalization.CultureInfo.CurrentCulture);
        public string MainsSignallingLimitVoltageStr => ActualNominalVoltage.ToString(System.Globalization.CultureInfo.CurrentCulture);

        #endregion

        /// <summary>
        /// Function generates event change property PropertyChanged to Main window to process it locally
        /// </summary>
        /// <param name="propertyName"></param>
        private void notifyPropertyChanged(string propertyName)
        {
            // Raises only this class's own event with this object as sender; with no handler
            // attached the event is null and nothing happens.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Names of tabs currently reporting unsaved edits; UpdateTabsChangesState keeps each name
        /// at most once.
        /// </summary>
        private List<string> _unsavedChangesOnTABs = new List<string>();

        public bool IsAnyUnsavedChanges
        {
            get
            {
                // Computed on each read and never reported as changed, so callers must ask again
                // whenever they need a current answer.
                return _unsavedChangesOnTABs.Count > 0;
            }
        }
        public void UpdateTabsChangesState(string viewModelObjectName, bool isChanged)
        {
            // true adds the name unless it is already present; false removes it and does nothing
            // if it is absent. Example: "A" true, "B" true, "A" true, then "A" false leaves only
            // "B", so IsAnyUnsavedChanges stays true until "B" is also reported false.
            if (isChanged)
            {
                if (!_unsavedChangesOnTABs.Contains(viewModelObjectName))
                {
                    _unsavedChangesOnTABs.Add(viewModelObjectName);
                }
            }
            else
            {
                _unsavedChangesOnTABs.Remove(viewModelObjectName);
            }
        }
    }
}
