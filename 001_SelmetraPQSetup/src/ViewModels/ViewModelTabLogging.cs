/*
 * Backs the logging tab of a configuration window. It reads the session configuration over the
 * connection, shows it through bindable properties, and records which edited fields differ from
 * what was read and which fail validation. It sends the edited configuration and start and stop
 * requests back over the same connection. getSessionConfig and sendSessionConfig store the reply
 * in _readSessionConfig and call updateSessionConfigGUI, which pushes each value through the
 * public setters; each setter compares its value with _readSessionConfig and sets or clears a bit
 * in _isChanged. Bindings that read the IDataErrorInfo indexer set bits in _isInvalid, and
 * ApplyButton_IsEnabled and StartButton_IsEnabled combine both masks. Session activity, the active
 * session UUID and the 3-second mains signalling switch live in TabsCommonProperties, whose change
 * notifications are handled here, and a one-second timer re-raises the start time so its check
 * against the current time repeats while Start is possible.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Views.LoggingViews;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using RestApi = Selmetra.PQSetup.Models.RestApi;
using SessionConfig = Selmetra.PQSetup.Models.SessionConfig;
using SessionStart = Selmetra.PQSetup.Models.SessionStart;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// Every property name that reaches the validation indexer must have its own case in
    /// getValidationError; any other name throws ApplicationException, so a new binding that
    /// validates on data errors needs a matching case there.
    /// </summary>
    class ViewModelTabLogging : ExtendedINotifyPropertyChanged, IDataErrorInfo
    {
        #region Commands

        /// <summary>
        /// Commands are created once in the constructor and each forwards to a private handler in
        /// the commands region below.
        /// </summary>
        public RelayCommand Apply_Command { get; set; }

        public RelayCommand StartSession_Command { get; set; }

        public RelayCommand StopSession_Command { get; set; }

        /// <summary>
        /// Opens the clock dialog for the start time; it is a command, although it is named like a
        /// click handler.
        /// </summary>
        public RelayCommand StartTimeClockBtn_Click { get; set; }

        public RelayCommand EndTimeClockBtn_Click { get; set; }
        #endregion


        /// <summary>
        /// Ticks every second while Start is possible. It is started or stopped by
        /// StartButton_IsEnabled, IsSelectedTab, IsEditing and StopValidateStartButton, and its
        /// handler re-raises the start date and time.
        /// </summary>
        DispatcherTimer _validateStartButtonTimer;

        #region private fields
        /// <summary>
        /// The LabelOffset properties switch between this string and _marginErr, depending on
        /// whether the matching validation returned an empty message.
        /// </summary>
        static string _margin0K = "0,0,0,0";

        static string _marginErr = "19,0,0,0";

        /// <summary>
        /// Bit index in _isExpandedBits for the session configuration expander; B1 is the index for
        /// the session start expander.
        /// </summary>
        private const int B0 = 0;

        private const int B1 = 1;

        /// <summary>
        /// One bit per field whose edited value differs from _readSessionConfig. Apply is offered
        /// while any bit is set, and each setter clears its bit again when the value returns to the
        /// stored one.
        /// </summary>
        [Flags]
        enum EnumIsChanged
        {
            None = 0,
            Destination = (1 << 0),
            SessionName = (1 << 1),
            Description = (1 << 2),
            TrendInterval = (1 << 3),
            DemandInterval = (1 << 4),
            DemandIntervalEnabled = (1 << 5),
            StartTime = (1 << 6),
            EndTime = (1 << 7),
            Duration = (1 << 8),
            Harm3s = (1 << 9),
            ImmediateStart = (1 << 10),
            Msv3s = (1 << 11),
            AlignTo10minBoundary = (1 << 12),
            MemoryModelType = (1 << 13),
            MotorMonitoring = (1 << 14)
        }

        /// <summary>
        /// Validation failure bits, plus SessionActive, which marks a running session rather than a
        /// field error. While SessionActive is set, StartSessionCommand (which needs NOT) refuses
        /// to run and StopSessionCommand is allowed.
        /// </summary>
        [Flags]
        enum EnumIsInvalid
        {
            NOT = 0,
            SessionName = (1 << 0),
            StartTime = (1 << 1),
            EndTime = (1 << 2),
            Duration = (1 << 3),
            SessionActive = (1 << 4),
            Description = (1 << 5),
            Msv3s = (1 << 6),
            MemModelType = (1 << 7)
        }

        /// <summary>
        /// Local start of the planned recording. The picker update methods keep _sessionEnd at
        /// _sessionStart plus the selected duration, and both begin at DateTime.MinValue until a
        /// configuration is read.
        /// </summary>
        DateTime _sessionStart;

        DateTime _sessionEnd;

        /// <summary>
        /// Sends the REST requests of this class; each path is relative, such as session/config or
        /// session/start.
        /// </summary>
        Connection _connection;

        TabsCommonProperties _commonProperties;

        /// <summary>
        /// Stays null until an assignment is accepted. The setter uses that null to avoid sending a
        /// memory model change for the first selection.
        /// </summary>
        ComboBoxItemMemModel _selectedSessionMemoryModelType;

        ComboBoxItemInt _selectedSessionTrendInterval;

        ComboBoxItemInt _selectedSessionDemandInterval;

        ComboBoxItemLong _selectedSessionDuration;

        bool _moveFocusOnEnterKey;

        /// <summary>
        /// Expander states as bits B0 and B1, loaded from the registry entries in the constructor
        /// and written back by SetBit.
        /// </summary>
        int _isExpandedBits;

        bool _isSelectedTab;

        bool _isVisibleRecordingPeriod;

        bool _startImmediately;

        /// <summary>
        /// Backs AlignToPqInterval; it is reset to false whenever StartImmediately is turned off.
        /// </summary>
        bool _allignToPqInterval;

        bool _isEnabledSessionName;

        bool _isEnabledSessionDescription;

        /// <summary>
        /// True while a session runs. Besides enabling Stop, it blocks Apply through
        /// ApplyButton_IsEnabled.
        /// </summary>
        bool _isStopButtonEnabled;

        bool _isEnabledHarm3s;

        bool _isEnabledMotorMonitoring;

        bool _areSupported_MemoryModels;

        bool _isSupported_harmonics_3s;

        bool _isSupported_mainsSignalling_3s;

        bool _isSupported_MotorMonitoring;

        /// <summary>
        /// ApplyButton_IsEnabled sets this to red while there are unapplied changes and to black
        /// otherwise.
        /// </summary>
        Brush _tabHeaderColor = Brushes.Black;

        string _labelOffsetStart = _margin0K;

        string _labelOffsetStop = _margin0K;

        string _labelOffsetDuration = _margin0K;

        string _labelOffsetSessionName = _margin0K;

        Visibility _visibility_InfoDurationLabel;

        Visibility _visibility_AlignToPqInterval;

        bool _isVisible_Msv3s_Warning;

        string _sessionName;

        string _sessionDescr;

        string _infoDurationLabel;

        /// <summary>
        /// Last configuration read from, or returned by, the remote end. It is the baseline for
        /// every _isChanged comparison and is null before the first read or after the errors
        /// handled in getSessionConfig.
        /// </summary>
        SessionConfig _readSessionConfig;

        EnumIsChanged _isChanged;

        EnumIsInvalid _isInvalid;
        #endregion

        /// <summary>
        /// Cleared, together with collapsing Visibility_TabLogging, when session/config answers
        /// with invalid_request or not_implemented.
        /// </summary>
        public bool IsEnabled_TabLogging { get; set; } = true;

        #region Constructor

        /// <summary>
        /// The order matters. The duration list and the date pickers are prepared before any
        /// configuration arrives, and getSessionConfig runs only up to its first await, so the
        /// reply is applied later through updateSessionConfigGUI.
        /// </summary>
        public ViewModelTabLogging(TabsCommonProperties properties, Connection connection)
        {
            CommonProperties = properties;
            // Listens for tab-shared changes such as session activity and mains signalling
            // configuration; see commonProperties_PropertyChanged.
            CommonProperties.PropertyChanged += commonProperties_PropertyChanged;

            _connection = connection;


            // Shows the align-to-PQ-interval option only for protocol versions from 4.1.0 up to
            // but excluding 4.2.0; updateSessionConfigGUI later sets it again from the reply.
            if (AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 1, 0) && AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0))
                Visibility_AlignToPqInterval = Visibility.Visible;
            else
                Visibility_AlignToPqInterval = Visibility.Hidden;

            // The recording period stays visible until a reply reports a circular buffer.
            _isVisibleRecordingPeriod = true;
            _sessionName = "";

            SessionDurationCollection = new ObservableCollection<ComboBoxItemLong>();
            // Fills the duration list and preselects the default item before any picker
            // arithmetic, because getDurationInterval reads _selectedSessionDuration.
            initializeDurationComboBoxItems();

            // Sets the start to DateTime.MinValue and the end to that start plus the default
            // duration.
            initializeDateTimePickers();

            Apply_Command = new RelayCommand(ApplyCommand);
            StartSession_Command = new RelayCommand(StartSessionCommand);
            StopSession_Command = new RelayCommand(StopSessionCommand);
            StartTimeClockBtn_Click = new RelayCommand(StartTimeClockBtnClick);
            EndTimeClockBtn_Click = new RelayCommand(EndTimeClockBtnClick);

            SessionMemoryModelTypeCollection = new ObservableCollection<ComboBoxItemMemModel>();
            // Offers two offline models that differ only in the third constructor argument. This
            // selection runs through the setter while _readSessionConfig is still null, so from
            // protocol 4.2.0 on the field stays null until a reply arrives.
            ComboBoxItemMemModel offlineLinear = new ComboBoxItemMemModel(LocalizationProvider.GetString("VIEW_MemoryModelOfflineLinear"), false, false);
            SessionMemoryModelTypeCollection.Add(offlineLinear);
            SelectedSessionMemoryModelType = offlineLinear;
            SessionMemoryModelTypeCollection.Add(new ComboBoxItemMemModel(LocalizationProvider.GetString("VIEW_MemoryModelOfflineCircular"), false, true));

            SessionTrendCollection = new ObservableCollection<ComboBoxItemInt>();
            SessionDemandCollection = new ObservableCollection<ComboBoxItemInt>();

            // Starts the asynchronous read; nothing in the constructor waits for its reply.
            getSessionConfig();

            // One-second interval: each tick repeats the start time check against the current
            // time.
            _validateStartButtonTimer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1) };
            _validateStartButtonTimer.Tick += UpdateStartButtonState;

            _isExpandedBits = AppGlobalSettings.AppRegistryEntries.ExpanderLoggingTab;
        }
        #endregion

        #region private functions

        /// <summary>
        /// Tick handler. Raising StartTime_Text makes the binding read the indexer again, so the
        /// start time is checked against DateTime.Now and the Start button follows the new result.
        /// </summary>
        private void UpdateStartButtonState(object sender, EventArgs e)
        {
            RaisePropertyChanged("SessionStartDate");
            RaisePropertyChanged("StartTime_Text");
        }
        #endregion

        #region Public bool properties


        #region Studies Visibility
        public Visibility Visibility_TabLogging { get; set; }
        #endregion
        /// <summary>
        /// Expanded state of the session configuration section, kept in bit B0 and persisted on
        /// every change through SetBit.
        /// </summary>
        public bool IsExpandedSessionConfig
        {
            get
            {
                return CheckBit(B0);
            }
            set
            {
                SetProperty(() => CheckBit(B0) == value,
                            () => { SetBit(B0, value); },
                            "IsExpandedSessionConfig");
            }
        }

        /// <summary>
        /// Expanded state of the session start section, kept in bit B1.
        /// </summary>
        public bool IsExpandedSessionStart
        {
            get
            {
                return CheckBit(B1);
            }
            set
            {
                SetProperty(() => CheckBit(B1) == value,
                            () => { SetBit(B1, value); },
                            "IsExpandedSessionStart");
            }
        }

        /// <summary>
        /// Hidden when the read configuration reports a circular buffer. It also decides whether
        /// the start, end and duration validations run at all.
        /// </summary>
        public bool IsVisibleRecordingPeriod
        {
            get
            {
                return _isVisibleRecordingPeriod;
            }
            set
            {
                SetProperty(() => _isVisibleRecordingPeriod == value,
                            () => { _isVisibleRecordingPeriod = value; },
                            "IsVisibleRecordingPeriod");
            }
        }

        /// <summary>
        /// Bound as the start label offset; validation switches it between _margin0K and
        /// _marginErr.
        /// </summary>
        public string LabelOffsetStart
        {
            get
            {
                return _labelOffsetStart;
            }
            set
            {
                SetProperty(() => _labelOffsetStart == value,
                            () => { _labelOffsetStart = value; },
                            "LabelOffsetStart");
            }
        }

        public string LabelOffsetStop
        {
            get
            {
                return _labelOffsetStop;
            }
            set
            {
                SetProperty(() => _labelOffsetStop == value,
                            () => { _labelOffsetStop = value; },
                            "LabelOffsetStop");
            }
        }

        public string LabelOffsetDuration
        {
            get
            {
                return _labelOffsetDuration;
            }
            set
            {
                SetProperty(() => _labelOffsetDuration == value,
                            () => { _labelOffsetDuration = value; },
                            "LabelOffsetDuration");
            }
        }

        public string LabelOffsetSessionName
        {
            get
            {
                return _labelOffsetSessionName;
            }
            set
            {
                SetProperty(() => _labelOffsetSessionName == value,
                            () => { _labelOffsetSessionName = value; },
                            "LabelOffsetSessionName");
            }
        }

        /// <summary>
        /// Driven only by ApplyButton_IsEnabled, so it changes whenever a binding reads that
        /// property.
        /// </summary>
        public Brush TabHeaderColor
        {
            get
            {
                return _tabHeaderColor;
            }
            set
            {
                SetProperty(() => _tabHeaderColor == value,
                            () => { _tabHeaderColor = value; },
                            "TabHeaderColor");
            }
        }

        /// <summary>
        /// Reacts to changes of the shared tab properties; property names not listed here are
        /// ignored.
        /// </summary>
        private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SessionActivityChanged":
                    // A session became active, possibly started elsewhere. The handler marks it,
                    // enables Stop, and fetches the UUID if none is known, because stopping and
                    // end-time queries address the session by UUID.
                    if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
                    {
                        _isInvalid |= EnumIsInvalid.SessionActive;
                        StopButton_IsEnabled = true;
                        if (string.IsNullOrEmpty(CommonProperties.ActiveSessionUuid))
                        {
                            getActiveSessionUuid();
                        }
                    }
                    else
                    {
                        // Reloads the configuration only if this tab had seen the session as
                        // active, so repeated inactive notifications do not cause extra reads.
                        if ((_isInvalid & EnumIsInvalid.SessionActive) != 0)
                        {
                            getSessionConfig();
                        }
                        _isInvalid &= ~EnumIsInvalid.SessionActive;
                        StopButton_IsEnabled = false;
                        if (!string.IsNullOrEmpty(CommonProperties.ActiveSessionUuid))
                            CommonProperties.ActiveSessionUuid = null;
                    }

                    // canEnableStartButton reads the session activity directly, so Start is
                    // re-raised in both branches.
                    RaisePropertyChanged("StartButton_IsEnabled");
                    break;
                // A study type change and a full refresh both re-read the session configuration.
                case "ChangedStudyType":
                case "UpdateAllData":
                    getSessionConfig();
                    break;
                // MSV settings changed in another tab alter the validation of the 3-second mains
                // signalling switch, so that property is re-raised to run the check again.
                case "MsvFreqConfigChanged":
                case "MsvEventConfigChanged":
                    RaisePropertyChanged("IsEnabled_MainsSignalling_3s");
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Property validation on change based on error message
        /// </summary>
        /// <param name="propertyName"> Property name being validated</param>
        /// <returns>Validation/Error message</returns>
        public string this[string propertyName]

        {
            // Delegates to getValidationError, which also updates _isInvalid as a side effect of
            // the read.
            get { return getValidationError(propertyName); }
        }

        /// <summary>
        /// No object-level error is reported; all messages are per property.
        /// </summary>
        public string Error
        {
            get { return ""; }
        }

        /// <summary>
        /// Validates one property and records the outcome in _isInvalid, so Apply and Start follow
        /// what the bindings last asked for. While a session is active it returns an empty string
        /// without touching any bit, and earlier flags stay as they were. Otherwise each case
        /// clears its bit on an empty message and sets it on any other, then Apply and Start are
        /// re-raised and the result is logged.
        /// </summary>
        private string getValidationError(string propertyName)
        {
            string validationError = string.Empty;

            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
            {
                return string.Empty;
            }

            switch (propertyName)
            {
                // A model whose Cloud_active is true is reported as an error. The message reuses
                // the session name label offset.
                case "SelectedSessionMemoryModelType":
                    if (_selectedSessionMemoryModelType != null && _selectedSessionMemoryModelType.Cloud_active)
                        validationError = LocalizationProvider.GetString("ERR_UseFcApp");

                    if (string.IsNullOrEmpty(validationError))
                    {
                        _isInvalid &= ~EnumIsInvalid.MemModelType;
                    }
                    else
                    {
                        _isInvalid |= EnumIsInvalid.MemModelType;
                    }

                    LabelOffsetSessionName = (validationError == "" ? _margin0K : _marginErr);
                    break;

                case "SessionName":
                    // Checked only when the remote end supports session names. Otherwise the
                    // message stays empty and the SessionName bit keeps its previous state.
                    if (_readSessionConfig != null && _readSessionConfig.session_name.supported)
                    {
                        validationError = Validate.TextBoxLength(_sessionName, GlobalConst.SESSION_NAME_MAX_CHARS, GlobalConst.SESSION_NAME_MIN_CHARS);

                        if (string.IsNullOrEmpty(validationError))
                        {
                            _isInvalid &= ~EnumIsInvalid.SessionName;
                        }
                        else
                        {
                            _isInvalid |= EnumIsInvalid.SessionName;
                        }
                    }

                    LabelOffsetSessionName = (validationError == "" ? _margin0K : _marginErr);
                    break;

                case "StartTime_Text":

                    // Start time only matters for a scheduled start with a visible recording
                    // period. Otherwise the bit is cleared and the label offset is left as it was.
                    if (!_startImmediately && _isVisibleRecordingPeriod)
                    {
                        // Compared with the current time. Because the timer re-raises this
                        // property every second while Start is possible, a once valid start is
                        // checked again as time passes.
                        validationError = Validate.DateTimeValue(_sessionStart, DateTime.Now);

                        if (string.IsNullOrEmpty(validationError))
                        {
                            _isInvalid &= ~EnumIsInvalid.StartTime;
                        }
                        else
                        {
                            _isInvalid |= EnumIsInvalid.StartTime;
                        }

                        LabelOffsetStart = (validationError == "" ? _margin0K : _marginErr);
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.StartTime;
                    }
                    break;

                case "EndTime_Text":

                    // Three checks run in order, each only while no message exists: end against
                    // start, end against now, then the span against the selected demand interval
                    // in milliseconds (0 with no selection). For example, a 09:00 start and an
                    // 11:00 end pass a two-hour span to the last check.
                    if (!_startImmediately && _isVisibleRecordingPeriod)
                    {
                        validationError = Validate.DateTimeValue(_sessionEnd, _sessionStart);

                        if (string.IsNullOrEmpty(validationError))
                        {
                            validationError = Validate.DateTimeValue(_sessionEnd, DateTime.Now);
                        }

                        if (string.IsNullOrEmpty(validationError))
                        {
                            validationError = Validate.DemandInterval(_sessionEnd - _sessionStart, getDemandInterval());
                        }
                        if (string.IsNullOrEmpty(validationError))
                        {
                            _isInvalid &= ~EnumIsInvalid.EndTime;
                        }
                        else
                        {
                            _isInvalid |= EnumIsInvalid.EndTime;
                        }
                        LabelOffsetStop = (validationError == "" ? _margin0K : _marginErr);
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.EndTime;
                    }
                    break;

                // Runs only while the recording period is visible. With a known buffer size, an
                // immediate start checks the selected duration against the buffer, and for
                // protocols from 4.1.0 below 4.2.0 with alignment on also against
                // GlobalConst.PQ_INTERVAL; a scheduled start checks end minus start instead. After
                // that the duration is checked against the demand and then the trend interval.
                case "SelectedSessionDuration":
                    if (_isVisibleRecordingPeriod)
                    {
                        if (_readSessionConfig != null)
                        {
                            if (_readSessionConfig.session_buffer_size.HasValue)
                            {
                                // session_buffer_size is in milliseconds. For the Maximum item,
                                // getDurationInterval returns this same buffer size, so in that
                                // case the buffer is compared with itself.
                                TimeSpan bufferSize = TimeSpan.FromMilliseconds(_readSessionConfig.session_buffer_size.Value);

                                if (_startImmediately)
                                {
                                    validationError = Validate.TimeInterval(getDurationInterval(), bufferSize);

                                    if (string.IsNullOrEmpty(validationError) && AlignToPqInterval && AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 1, 0) && AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0))
                                    {
                                        validationError = Validate.PqAlign(getDurationInterval(), GlobalConst.PQ_INTERVAL);
                                    }
                                }
                                else
                                {
                                    validationError = Validate.TimeInterval(_sessionEnd - _sessionStart, bufferSize);
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(validationError))
                        {
                            validationError = Validate.DemandInterval(getDurationInterval(), getDemandInterval());
                        }
                        if (string.IsNullOrEmpty(validationError))
                        {
                            validationError = Validate.DemandInterval(getDurationInterval(), getTrendInterval());
                        }
                    }

                    if (string.IsNullOrEmpty(validationError))
                    {
                        _isInvalid &= ~EnumIsInvalid.Duration;
                    }
                    else
                    {
                        _isInvalid |= EnumIsInvalid.Duration;
                    }
                    LabelOffsetDuration = (validationError == "" ? _margin0K : _marginErr);
                    break;

                case "SessionDescription":
                    // An empty description is an error only when the remote end supports
                    // descriptions; no label offset changes for it.
                    if (_readSessionConfig != null && _readSessionConfig.descr.supported)
                    {
                        validationError = Validate.TextBoxEmpty(_sessionDescr);

                        if (string.IsNullOrEmpty(validationError))
                        {
                            _isInvalid &= ~EnumIsInvalid.Description;
                        }
                        else
                        {
                            _isInvalid |= EnumIsInvalid.Description;
                        }
                    }
                    break;
                case "IsEnabled_MainsSignalling_3s":
                    // Reports an error when 3-second mains signalling is supported and enabled in
                    // the shared properties but no MSV frequency is configured there.
                    if (IsSupported_MainsSignalling_3s && CommonProperties.IsMsv3SecEnabled && !CommonProperties.IsMsvFreqConfigured)
                    {
                        validationError = LocalizationProvider.GetString("ERR_MsvFreqNotConfigured");
                        _isInvalid |= EnumIsInvalid.Msv3s;
                    }
                    else
                    {
                        _isInvalid &= ~EnumIsInvalid.Msv3s;
                    }

                    // Refreshes the warning about a configured frequency that neither 3-second
                    // storage nor MSV events use.
                    checkMsvProperConfiguration();
                    break;

                default:
                    // Any property name not handled above throws instead of being treated as
                    // valid.
                    throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
            }
            // Re-evaluate the enabling of the Apply button if an error occurs
            updateApplyStartButton();
            // Tab-separated validation log entry with a timestamp, the tick count without its
            // first seven digits, the property and the message.
            Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\tViewModelTabLogging.cs\txaml\t*\tViewModelTabLogging\tgetValidationError\tVAL\t" + DateTime.Now.Ticks.ToString().Substring(7) + "\tProperty: " + propertyName + "\tValidationError: " + validationError);
            return validationError;
        }
        #endregion

        #region public properties

        /// <summary>
        /// A circular-buffer model shows the start-now text; any other model, or none, shows the
        /// other localized text.
        /// </summary>
        public string StartButton_Content
        {
            get
            {
                string result;
                if (_selectedSessionMemoryModelType != null && _selectedSessionMemoryModelType.Circular_buffer)
                {
                    result = LocalizationProvider.GetString("VIEW_StartNow");
                }
                else
                {
                    result = LocalizationProvider.GetString("VIEW3_30");
                }
                return result;
            }
        }

        /// <summary>
        /// The getter has side effects: each read reports this tab's change state to the shared
        /// properties under the class name and recolors the tab header.
        /// </summary>
        public bool ApplyButton_IsEnabled
        {
            get
            {
                bool isApplyEnabled = !_isChanged.Equals(EnumIsChanged.None);
                CommonProperties.UpdateTabsChangesState(GetType().Name, isApplyEnabled);

                if (isApplyEnabled)
                {
                    TabHeaderColor = Brushes.Red;
                }
                else
                {
                    TabHeaderColor = Brushes.Black;
                }
                // Apply is enabled only with at least one change, none of SessionName, StartTime,
                // EndTime, Duration, Description or MemModelType invalid, and Stop disabled. Msv3s
                // and SessionActive are not part of this mask.
                bool result = ((_isInvalid & (EnumIsInvalid.SessionName | EnumIsInvalid.StartTime | EnumIsInvalid.EndTime | EnumIsInvalid.Duration | EnumIsInvalid.Description | EnumIsInvalid.MemModelType)) == 0 && isApplyEnabled && !_isStopButtonEnabled);
                Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\tViewModelTabLogging.cs\txaml\t*\tViewModelTabLogging\tApplyButton_IsEnabled\tVAL\t" + DateTime.Now.Ticks.ToString().Substring(7) + "\tReturn: " + result + "\tInvalid:  " + _isInvalid + "    Changed: " + _isChanged);

                return result;
            }
        }

        /// <summary>
        /// Each read also starts or stops the revalidation timer to match the result.
        /// </summary>
        public bool StartButton_IsEnabled
        {
            get
            {
                bool isStartEnabled = canEnableStartButton();
                if (isStartEnabled)
                    _validateStartButtonTimer.Start();
                else
                    _validateStartButtonTimer.Stop();

                Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\tViewModelTabLogging.cs\txaml\t*\tViewModelTabLogging\tStartButton_IsEnabled\tVAL\t" + DateTime.Now.Ticks.ToString().Substring(7) + "\tReturn: " + isStartEnabled + "\tInvalid:  " + _isInvalid + "    Changed: " + _isChanged);
                return isStartEnabled;
            }
        }

        /// <summary>
        /// Set true when a session becomes active or is started here, and false when it ends.
        /// </summary>
        public bool StopButton_IsEnabled
        {
            get { return _isStopButtonEnabled; }
            set
            {
                SetProperty(() => _isStopButtonEnabled == value,
                  () => { _isStopButtonEnabled = value; },
                  "StopButton_IsEnabled");
            }
        }

        #region Memory Model
        /// <summary>
        /// True only when the read configuration supports both circular_buffer and cloud_active;
        /// see updateSessionConfigGUI.
        /// </summary>
        public bool AreSupported_MemoryTypes
        {
            get
            {
                return _areSupported_MemoryModels;
            }
            set
            {
                SetProperty(() => _areSupported_MemoryModels == value,
                             () => { _areSupported_MemoryModels = value; },
                            "AreSupported_MemoryTypes");
            }
        }
        #endregion

        #region Session

        public bool IsEnabled_SessionName
        {
            get
            {
                return _isEnabledSessionName;
            }
            set
            {
                SetProperty(() => _isEnabledSessionName == value,
                            () => { _isEnabledSessionName = value; },
                            "IsEnabled_SessionName");
            }
        }

        public bool IsEnabled_SessionDescription
        {
            get
            {
                return _isEnabledSessionDescription;
            }
            set
            {
                SetProperty(() => _isEnabledSessionDescription == value,
                            () => { _isEnabledSessionDescription = value; },
                            "IsEnabled_SessionDescription");
            }
        }

        #endregion Session

        #region Store Harmonics 3s
        /// <summary>
        /// Besides storing the value, it recomputes the Harm3s change bit against
        /// store_3s_harmonics when that is supported. The info label is refreshed because a set
        /// Harm3s bit turns the Maximum label into the apply prompt.
        /// </summary>
        public bool IsEnabled_Harmonics_3s
        {
            get
            {
                return _isEnabledHarm3s;
            }
            set
            {
                SetProperty(() => _isEnabledHarm3s == value,
                            () => { _isEnabledHarm3s = value; },
                            "IsEnabled_Harmonics_3s");

                // Precondition: _readSessionConfig must already be set, because it is dereferenced
                // here before store_3s_harmonics is tested.
                if (_readSessionConfig.store_3s_harmonics != null && _readSessionConfig.store_3s_harmonics.supported)
                {
                    if (_readSessionConfig.store_3s_harmonics.value.Equals(_isEnabledHarm3s))
                    {
                        _isChanged &= ~EnumIsChanged.Harm3s;
                    }
                    else
                    {
                        _isChanged |= EnumIsChanged.Harm3s;
                    }

                    updateInfoDurationLabel();
                    updateApplyStartButton();
                }
            }
        }

        /// <summary>
        /// Set from the read configuration. When false, sendSessionConfig sends a null harmonics
        /// value.
        /// </summary>
        public bool IsSupported_Harmonics_3s
        {
            get
            {
                return _isSupported_harmonics_3s;
            }
            set
            {
                SetProperty(() => _isSupported_harmonics_3s == value,
                             () => { _isSupported_harmonics_3s = value; },
                            "IsSupported_Harmonics_3s");
            }
        }

        #endregion

        #region Motor Monitoring

        /// <summary>
        /// Same pattern as the 3-second harmonics: the value is stored, then the MotorMonitoring
        /// bit is compared with enable_motor_measurement, and the info label and buttons are
        /// refreshed.
        /// </summary>
        public bool IsEnabled_MotorMonitoring
        {
            get
            {
                return _isEnabledMotorMonitoring;
            }
            set
            {
                SetProperty(() => _isEnabledMotorMonitoring == value,
                            () => { _isEnabledMotorMonitoring = value; },
                            "IsEnabled_MotorMonitoring");

                // Precondition: _readSessionConfig must be set, as in the other option setters.
                if (_readSessionConfig.enable_motor_measurement != null && _readSessionConfig.enable_motor_measurement.supported)
                {
                    if (_readSessionConfig.enable_motor_measurement.value.Equals(_isEnabledMotorMonitoring))
                    {
                        _isChanged &= ~EnumIsChanged.MotorMonitoring;
                    }
                    else
                    {
                        _isChanged |= EnumIsChanged.MotorMonitoring;
                    }

                    updateInfoDurationLabel();
                    updateApplyStartButton();
                }
            }
        }

        public bool IsSupported_MotorMonitoring
        {
            get
            {
                return _isSupported_MotorMonitoring;
            }
            set
            {
                SetProperty(() => _isSupported_MotorMonitoring == value,
                             () => { _isSupported_MotorMonitoring = value; },
                            "IsSupported_MotorMonitoring");
            }
        }

        #endregion

        #region Store Mains Signalling 3s
        /// <summary>
        /// Stored in the shared properties rather than a field, so other tabs see the same switch.
        /// Since SetProperty is not used, the setter raises its own notification, and that also
        /// re-runs its validation against the MSV frequency configuration.
        /// </summary>
        public bool IsEnabled_MainsSignalling_3s
        {
            get
            {
                return CommonProperties.IsMsv3SecEnabled;
            }
            set
            {
                if (CommonProperties.IsMsv3SecEnabled != value)
                {
                    CommonProperties.IsMsv3SecEnabled = value;
                    RaisePropertyChanged("IsEnabled_MainsSignalling_3s");
                }
                // The Msv3s bit is compared with the shared value after it has been written, not
                // with the incoming argument.
                if (_readSessionConfig.store_3s_mains_signalling != null && _readSessionConfig.store_3s_mains_signalling.supported)
                {
                    if (_readSessionConfig.store_3s_mains_signalling.value.Equals(CommonProperties.IsMsv3SecEnabled))
                    {
                        _isChanged &= ~EnumIsChanged.Msv3s;
                    }
                    else
                    {
                        _isChanged |= EnumIsChanged.Msv3s;
                    }

                    updateInfoDurationLabel();
                    updateApplyStartButton();
                }
            }
        }

        /// <summary>
        /// Set only by checkMsvProperConfiguration and cleared when mains signalling is
        /// unsupported.
        /// </summary>
        public bool IsVisible_Msv3s_Warning
        {
            get
            {
                return _isVisible_Msv3s_Warning;
            }
            set
            {
                SetProperty(() => _isVisible_Msv3s_Warning == value,
                            () => { _isVisible_Msv3s_Warning = value; },
                            "IsVisible_Msv3s_Warning");
            }
        }

        public bool IsSupported_MainsSignalling_3s
        {
            get
            {
                return _isSupported_mainsSignalling_3s;
            }
            set
            {
                SetProperty(() => _isSupported_mainsSignalling_3s == value,
                            () => { _isSupported_mainsSignalling_3s = value; },
                            "IsSupported_MainsSignalling_3s");
            }
        }
        #endregion

        #region TabsCommonProperties

        /// <summary>
        /// property that carries data for all tabs.
        /// </summary>
        public TabsCommonProperties CommonProperties
        {
            get { return _commonProperties; }
            set
            {
                SetProperty(() => _commonProperties == value,
                            () => { _commonProperties = value; },
                            "CommonProperties");
            }
        }
        #endregion

        /// <summary>
        /// Selecting the tab starts the timer only if Start is currently possible; deselecting
        /// always stops it.
        /// </summary>
        public bool IsSelectedTab
        {
            get { return _isSelectedTab; }
            set
            {
                // if is editing do not start timer
                if (value && canEnableStartButton())
                    _validateStartButtonTimer.Start();

                else
                    _validateStartButtonTimer.Stop();

                // Enter-key focus moving follows the tab selection.
                MoveFocusOnEnterKey = value;

                SetProperty(() => _isSelectedTab == value,
                        () => { _isSelectedTab = value; },
                       "IsSelectedTab");
            }
        }

        public bool MoveFocusOnEnterKey
        {
            get { return _moveFocusOnEnterKey; }
            set
            {
                SetProperty(() => _moveFocusOnEnterKey == value,
                        () => { _moveFocusOnEnterKey = value; },
                       "MoveFocusOnEnterKey");
            }
        }
        #endregion

        #region public collections

        /// <summary>
        /// Holds the two offline memory models added in the constructor; updateSessionConfigGUI
        /// picks among them by matching both flags.
        /// </summary>
        public ObservableCollection<ComboBoxItemMemModel> SessionMemoryModelTypeCollection { get; set; }

        /// <summary>
        /// the current selected item in the Memory Model pulldown
        /// </summary>
        public ComboBoxItemMemModel SelectedSessionMemoryModelType
        {
            get { return _selectedSessionMemoryModelType; }
            set
            {
                // A null value is ignored, so a combo box clearing its selection does not change
                // the model.
                if (value != null)
                {
                    if (_selectedSessionMemoryModelType != value)
                    {
                        // When both memory model options are supported, the choice is sent at once
                        // through sendMemoryModelChange instead of waiting for Apply. The first
                        // assignment after the field was null is not sent, and neither is a
                        // cloud-active model, which validation rejects.
                        if (_readSessionConfig != null && _readSessionConfig.circular_buffer.supported && _readSessionConfig.cloud_active.supported)
                        {
                            bool first = _selectedSessionMemoryModelType == null;

                            _selectedSessionMemoryModelType = value;

                            if (!first && !_selectedSessionMemoryModelType.Cloud_active)
                                sendMemoryModelChange();
                        }
                        else
                        {
                            // Without that support the selection is taken only below protocol
                            // 4.2.0. From 4.2.0 on the value is dropped, and the notification
                            // below makes the view re-read the unchanged selection.
                            if (AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0))
                            {
                                _selectedSessionMemoryModelType = value;

                                // Update change flag
                                _isChanged &= ~EnumIsChanged.MemoryModelType;
                            }
                        }
                    }
                    // Raised even when nothing changed, so bindings re-read the current model, its
                    // validation and the start button text.
                    RaisePropertyChanged("SelectedSessionMemoryModelType");
                    RaisePropertyChanged("StartButton_Content");
                    updateApplyStartButton();
                }
            }
        }

        /// <summary>
        /// the collection of available items in the Quality Trend pulldown
        /// </summary>
        public ObservableCollection<ComboBoxItemInt> SessionTrendCollection { get; set; }

        /// <summary>
        /// the collection of available items in the Active Demand pulldown
        /// </summary>
        public ObservableCollection<ComboBoxItemInt> SessionDemandCollection { get; set; }

        /// <summary>
        /// the current selected item in the Quality Trend pulldown
        /// </summary>
        public ComboBoxItemInt SelectedSessionTrendInterval //TrendInterval
        {
            // Selected trend item; its Value is the interval in milliseconds.
            get { return _selectedSessionTrendInterval; }
            set
            {
                if (value != null)
                {
                    SetProperty(() => _selectedSessionTrendInterval == value,
                        () => { _selectedSessionTrendInterval = value; },
                       "SelectedSessionTrendInterval");

                    // Precondition: _readSessionConfig must be set. When the stored trend value is
                    // null, the TrendInterval bit keeps its previous state.
                    if (_readSessionConfig.trend_interval.value.HasValue)
                    {
                        if (_readSessionConfig.trend_interval.value.Value.Equals(_selectedSessionTrendInterval.Value))
                        {
                            _isChanged &= ~EnumIsChanged.TrendInterval;
                        }
                        else
                        {
                            _isChanged |= EnumIsChanged.TrendInterval;
                        }
                    }

                    // The trend interval takes part in the duration check, so
                    // SelectedSessionDuration is re-raised to validate it again.
                    updateInfoDurationLabel();
                    RaisePropertyChanged("SelectedSessionDuration");
                    updateApplyStartButton();
                }
            }
        }

        /// <summary>
        /// the current selected item in the Active Demand pulldown
        /// </summary>
        public ComboBoxItemInt SelectedSessionDemandInterval//DemandInterval
        {
            get { return _selectedSessionDemandInterval; }
            set
            {
                if (value != null)
                {
                    SetProperty(() => _selectedSessionDemandInterval == value,
                                () => { _selectedSessionDemandInterval = value; },
                                "SelectedSessionDemandInterval");

                    if (_readSessionConfig.demand_interval.value.HasValue)
                    {
                        if (_readSessionConfig.demand_interval.value.Value.Equals(_selectedSessionDemandInterval.Value))
                        {
                            _isChanged &= ~EnumIsChanged.DemandInterval;
                        }
                        else
                        {
                            _isChanged |= EnumIsChanged.DemandInterval;
                        }
                    }

                    // The demand interval enters both the duration check and the end-time check,
                    // so both are re-raised.
                    updateInfoDurationLabel();
                    RaisePropertyChanged("SelectedSessionDuration");
                    RaisePropertyChanged("EndTime_Text");
                    updateApplyStartButton();
                }
            }

        }

        /// <summary>
        /// start recording immediately
        /// </summary>
        public bool StartImmediately
        {
            // Switches between an immediate and a scheduled start and moves the pickers to match.
            get { return _startImmediately; }
            set
            {
                SetProperty(() => _startImmediately == value,
                        () => { _startImmediately = value; },
                       "StartImmediately");

                // With an immediate start, or with no stored start time, the pickers get a start
                // five minutes from now rounded up to a ten-minute boundary; for example 14:03
                // becomes 14:08 and then 14:10. The StartTime and EndTime bits are cleared.
                // Otherwise the stored start time is restored in local time.
                if (_startImmediately || _readSessionConfig == null || (!_readSessionConfig.start_time.HasValue))
                {
                    updateStartDateTimePickers(roundUp(DateTime.Now.AddMinutes(5), TimeSpan.FromMinutes(10)));
                    _isChanged &= ~EnumIsChanged.StartTime;
                    _isChanged &= ~EnumIsChanged.EndTime;
                }
                else
                {
                    updateStartDateTimePickers(_readSessionConfig.start_time.Value.ToWindowsLocalTime());
                }

                RaisePropertyChanged("StartDateTime_IsEnabled");
                RaisePropertyChanged("EndDateTime_IsEnabled");

                // A stored configuration without start_time means an immediate start, and the bit
                // is clear when the new value matches that. Example: no stored start_time and
                // value true gives true == true, so no change is recorded.
                if (!_readSessionConfig.start_time.HasValue == value)
                {
                    _isChanged &= ~EnumIsChanged.ImmediateStart;
                }
                else
                {
                    _isChanged |= EnumIsChanged.ImmediateStart;
                }

                updateApplyStartButton();

                // Alignment applies only to immediate starts, so turning immediate start off also
                // turns it off.
                if (!_startImmediately)
                    AlignToPqInterval = false;
            }
        }

        public bool AlignToPqInterval
        {
            get { return _allignToPqInterval; }
            set
            {
                SetProperty(() => _allignToPqInterval == value,
                             () => { _allignToPqInterval = value; },
                             "AlignToPqInterval");
                // Alignment enters the duration validation, so the duration is re-raised.
                RaisePropertyChanged("SelectedSessionDuration");

                // The change bit is kept only below protocol 4.2.0 and only when pq_interval is
                // supported, because from 4.2.0 sendSessionConfig decides alignment itself. A null
                // stored align_to_pq_interval counts as a change for either value.
                if (AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0) && _readSessionConfig.pq_interval != null && _readSessionConfig.pq_interval.supported)
                {
                    if (_readSessionConfig.pq_interval.align_to_pq_interval.HasValue && _readSessionConfig.pq_interval.align_to_pq_interval.Value == value)
                    {
                        _isChanged &= ~EnumIsChanged.AlignTo10minBoundary;
                    }
                    else
                    {
                        _isChanged |= EnumIsChanged.AlignTo10minBoundary;
                    }

                    updateApplyStartButton();
                }
            }
        }
        /// <summary>
        /// Is Enabled logic for DateTimePicker1
        /// </summary>
        public bool StartDateTime_IsEnabled
        {
            get
            {
                return !_startImmediately;
            }
        }

        /// <summary>
        /// Is Enabled logic for DateTimePicker2
        /// </summary>
        public bool EndDateTime_IsEnabled
        {
            // Editable for a scheduled start, or for an immediate start with the Custom item,
            // which is recognized by its localized display text.
            get
            {
                return (!_startImmediately) || (_selectedSessionDuration != null && _selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Custom")));
            }
        }

        public string SessionName
        {
            get { return _sessionName; }
            set
            {
                if (_sessionName != value)
                {
                    _sessionName = value;
                    RaisePropertyChanged("SessionName");
                }

                // Precondition: _readSessionConfig must be set. A null stored name and an empty or
                // null edit count as equal; otherwise ordinal string equality with the stored name
                // decides the bit.
                if (_readSessionConfig.session_name.value == null && string.IsNullOrEmpty(_sessionName))
                {
                    _isChanged &= ~EnumIsChanged.SessionName;
                }
                else if (_readSessionConfig.session_name.value != null && _readSessionConfig.session_name.value.Equals(_sessionName))
                {
                    _isChanged &= ~EnumIsChanged.SessionName;
                }
                else
                {
                    _isChanged |= EnumIsChanged.SessionName;
                }

                updateApplyStartButton();
            }
        }

        public string SessionDescription
        {
            get { return _sessionDescr; }
            set
            {
                if (_sessionDescr != value)
                {
                    _sessionDescr = value;
                    RaisePropertyChanged("SessionDescription");
                }

                // While the description is disabled the bit is always cleared, so an unsupported
                // description never enables Apply.
                if (!_isEnabledSessionDescription || (_readSessionConfig.descr.value == null && string.IsNullOrEmpty(_sessionDescr)))
                {
                    _isChanged &= ~EnumIsChanged.Description;
                }
                else if (_readSessionConfig.descr.value != null && _readSessionConfig.descr.value.Equals(_sessionDescr))
                {
                    _isChanged &= ~EnumIsChanged.Description;
                }
                else
                {
                    _isChanged |= EnumIsChanged.Description;
                }

                updateApplyStartButton();
            }
        }

        public ObservableCollection<ComboBoxItemLong> SessionDurationCollection { get; set; }

        public ComboBoxItemLong SelectedSessionDuration
        {
            // Selected duration item; Value is in milliseconds, 0 for Maximum, and Custom holds
            // whatever setSessionDuration last stored.
            get { return _selectedSessionDuration; }
            set
            {
                if (value != null)
                {
                    // A different item moves the end to start plus the new duration. For Maximum
                    // that is the buffer size when known, otherwise zero.
                    if (_selectedSessionDuration != value)
                    {
                        _selectedSessionDuration = value;
                        RaisePropertyChanged("SelectedSessionDuration");
                        RaisePropertyChanged("EndDateTime_IsEnabled");

                        // Update session end time
                        TimeSpan tsDuration = getDurationInterval();
                        _sessionEnd = _sessionStart + tsDuration;

                        raiseStopDateTimeProperties();

                        updateIsChangedEndTimeFlag();
                    }

                    updateInfoDurationLabel();

                    // The Duration bit is kept only for an immediate start, because a scheduled
                    // start sends start and end instead. Maximum with no stored duration, or an
                    // item whose value equals the stored duration, counts as unchanged; for
                    // example, a stored duration of 86400000 with an item holding 86400000 clears
                    // the bit.
                    if (StartImmediately)
                    {
                        if ((value.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum")) && !_readSessionConfig.duration.HasValue) || (_readSessionConfig.duration.HasValue && value.Value.Equals(_readSessionConfig.duration.Value)))
                        {
                            _isChanged &= ~EnumIsChanged.Duration;
                        }
                        else
                        {
                            _isChanged |= EnumIsChanged.Duration;
                        }
                        updateApplyStartButton();
                    }
                }
            }
        }

        public Visibility Visibility_AlignToPqInterval
        {
            get { return _visibility_AlignToPqInterval; }
            set
            {
                SetProperty(() => _visibility_AlignToPqInterval == value,
                         () => { _visibility_AlignToPqInterval = value; },
                         "Visibility_AlignToPqInterval");
            }
        }

        public Visibility Visibility_InfoDurationLabel
        {
            get { return _visibility_InfoDurationLabel; }
            set
            {
                SetProperty(() => _visibility_InfoDurationLabel == value,
                         () => { _visibility_InfoDurationLabel = value; },
                         "Visibility_InfoDurationLabel");
            }
        }

        public string InfoDurationLabel
        {
            get { return _infoDurationLabel; }
            set
            {
                SetProperty(() => _infoDurationLabel == value,
                         () => { _infoDurationLabel = value; },
                         "InfoDurationLabel");
            }
        }
        /// <summary>
        /// DateTimePicker1.Value.ToString()
        /// </summary>
        public string SessionStartDate
        {
            // Full date and time in the current culture; the setter takes only the date part from
            // its input.
            get { return _sessionStart.ToString(CultureInfo.CurrentCulture); }
            set
            {
                DateTime dt;
                // Keeps the current hour and minute and drops the seconds. Text that does not
                // parse is ignored.
                if (DateTime.TryParse(value, out dt))
                {
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, _sessionStart.Hour, _sessionStart.Minute, 0);
                    updateStartDateTimePickers(dt);
                }
            }
        }

        public TimeSpan SessionStartTime
        {
            // Hour and minute only, for the time displays.
            get { return new TimeSpan(_sessionStart.Hour, _sessionStart.Minute, 0); }
        }

        public TimeSpan SessionEndTime
        {
            get { return new TimeSpan(_sessionEnd.Hour, _sessionEnd.Minute, 0); }
        }

        /// <summary>
        /// DateTimePicker2.Value.ToString()
        /// </summary>
        public string SessionEndDate
        {
            get { return _sessionEnd.ToString(CultureInfo.CurrentCulture); }
            set
            {
                DateTime dt;
                if (DateTime.TryParse(value, out dt))
                {
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, _sessionEnd.Hour, _sessionEnd.Minute, 0);
                    updateStopDateTimePickers(dt);
                }
            }
        }

        /// <summary>
        /// Unix milliseconds through the ToUnixTimeMsec extension; sendSessionConfig sends it as
        /// start_time, and SessionEndMsec as end_time.
        /// </summary>
        public Int64 SessionStartMsec
        {
            get { return _sessionStart.ToUnixTimeMsec(); }
        }

        public Int64 SessionEndMsec
        {
            get { return _sessionEnd.ToUnixTimeMsec(); }
        }

        /// <summary>
        /// DateTimePicker1.Value.ToString()
        /// </summary>
        public string StartTime_Text
        {
            // Short time in the current culture. The setter accepts any text that
            // DateTime.TryParse understands and keeps the current start date.
            get { return _sessionStart.ToShortTimeString(); }

            set
            {
                DateTime dt;
                if (DateTime.TryParse(value, out dt))
                {
                    // Seconds are zeroed, so times entered here never carry seconds into the
                    // request.
                    DateTime newDT = new DateTime(_sessionStart.Year, _sessionStart.Month, _sessionStart.Day, dt.Hour, dt.Minute, 0);
                    updateStartDateTimePickers(newDT);
                }
            }
        }

        public string EndTime_Text
        {
            get { return _sessionEnd.ToShortTimeString(); }

            set
            {
                DateTime dt;
                if (DateTime.TryParse(value, out dt))
                {
                    DateTime newDT = new DateTime(_sessionEnd.Year, _sessionEnd.Month, _sessionEnd.Day, dt.Hour, dt.Minute, 0);
                    updateStopDateTimePickers(newDT);
                }
            }
        }

        /// <summary>
        /// Lower bound for the end date picker: the date of the start.
        /// </summary>
        public DateTime FirstPossibleStopDate
        {
            get { return _sessionStart.Date; }
        }

        public DateTime FirstPossibleStartDate
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// Upper bound for the end date: the start plus the buffer size in milliseconds when known,
        /// otherwise DateTime.MaxValue.
        /// </summary>
        public DateTime LastPossibleStopDate
        {
            get
            {
                if (_readSessionConfig != null)
                {
                    if (_readSessionConfig.session_buffer_size.HasValue)
                    {
                        return _sessionStart.AddMilliseconds(_readSessionConfig.session_buffer_size.Value);
                    }
                }
                return DateTime.MaxValue;
            }
        }
        #endregion

        public void SaveTabData()
        {
        }

        /// <summary>
        /// Lets callers outside this class stop the revalidation timer.
        /// </summary>
        public void StopValidateStartButton()
        {
            _validateStartButtonTimer.Stop();
        }

        #region Get End Time for Active Session
        /// <summary>
        /// Asks synchronously for the session by its UUID and writes a localized end time to
        /// CommonProperties.EndTimeOfActiveSession. Without a UUID nothing is requested, and
        /// exceptions are shown as a message instead of being thrown.
        /// </summary>
        internal void GetEndTimeForActiveSession()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;

            if (!string.IsNullOrEmpty(CommonProperties.ActiveSessionUuid))
            {
                try
                {
                    ConnectionCommandResult resultSession = _connection.SendCommandSync("session/" + CommonProperties.ActiveSessionUuid, ENUM_HttpMethod.GET, null, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOut, ENUM_ContentType.JSON);

                    if (resultSession.Success)
                    {
                        ActiveSessionInfo sessionResponse = JsonSerializer.Deserialize<ActiveSessionInfo>(resultSession.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        if (sessionResponse != null)
                        {
                            // DateTime.MaxValue is the starting end time. It remains when the
                            // branch below 4.2.0 sees a circular buffer, and then that value is
                            // what gets formatted.
                            DateTime sessionEndTime = DateTime.MaxValue;

                            if (sessionResponse.session_state == null || sessionResponse.session_state.Equals("pending"))
                            {
                                // If the session is pending there is no End Time at all.
                                // No need to update the GUI, the end time label is not visible in the GUI.
                                return;
                            }
                            // Below 4.2.0 the end is derived as start plus available buffer size,
                            // converted to local time. It is computed only for a linear buffer or
                            // when circular_buffer is missing.
                            if (AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0))
                            {
                                if (!sessionResponse.start_time.HasValue || !sessionResponse.available_buffer_size.HasValue)
                                {
                                    CommonProperties.EndTimeOfActiveSession = LocalizationProvider.GetString("TXT_Unknown");
                                    return;
                                }

                                if (!sessionResponse.circular_buffer.HasValue || sessionResponse.circular_buffer.Value.Equals(false))
                                {
                                    sessionEndTime = (sessionResponse.start_time.Value + sessionResponse.available_buffer_size.Value).ToWindowsLocalTime();
                                }
                            }
                            else
                            {
                                // From 4.2.0 the reported end_time is used. Without one, a
                                // circular session leaves the shown value as it was, and any other
                                // session shows Unknown.
                                if (sessionResponse.end_time.HasValue)
                                {
                                    sessionEndTime = sessionResponse.end_time.Value.ToWindowsLocalTime();
                                }
                                else
                                {
                                    if (sessionResponse.circular_buffer.HasValue && sessionResponse.circular_buffer.Value.Equals(true))
                                    {
                                        // It is difficult to know when it will end, do not update
                                        return;
                                    }
                                    else
                                    {
                                        CommonProperties.EndTimeOfActiveSession = LocalizationProvider.GetString("TXT_Unknown");
                                        return;
                                    }
                                }
                            }
                            // Format g is the culture's short date plus short time.
                            CommonProperties.EndTimeOfActiveSession = sessionEndTime.ToString("g", CultureInfo.CurrentCulture);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Messages.Show(ex, "WCAP_GetActiveSessionInfo");
                }
            }
        }
        #endregion

        /// <summary>
        /// While editing, a running timer is stopped so the periodic re-raise does not revalidate
        /// mid-edit. If editing starts while the timer is idle, the else branch still re-raises the
        /// buttons, and reading StartButton_IsEnabled can start the timer then.
        /// </summary>
        public void IsEditing(bool isEditing)
        {
            Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\tViewModelTabLogging.cs\txaml.cs\t*\tViewModelTabLogging\tIsEditing\tVAL\t" + DateTime.Now.Ticks.ToString().Substring(7) + "\tIsEditing: " + isEditing + "\tInvalid:  " + _isInvalid + "    Changed: " + _isChanged);

            // if start button is enabled, stop timer while editing 
            if (isEditing && _validateStartButtonTimer.IsEnabled)
                _validateStartButtonTimer.Stop();
            else
                updateApplyStartButton();
        }

        #region private Commands functions
        /// <summary>
        /// Opens the clock dialog modally with the current start. It is owned by the window whose
        /// DataContext type name is ViewModelConfiguration, when one exists.
        /// </summary>
        private void StartTimeClockBtnClick(object parameter)
        {
            ClockSetWnd clockWnd = new ClockSetWnd();

            clockWnd.DataContext = new ViewModelClockSet(_sessionStart);
            clockWnd.ShowInTaskbar = false;

            foreach (Window ow in Application.Current.Windows)
            {
                if (ow.DataContext != null && ow.DataContext.GetType().Name.Equals("ViewModelConfiguration"))
                {
                    clockWnd.Owner = ow;
                    break;
                }
            }

            clockWnd.ShowDialog();

            if (clockWnd.DialogResult != null)
            {
                if (clockWnd.DialogResult.Value)
                {
                    // On OK, the chosen time goes through StartTime_Text as short-time text, so it
                    // is parsed back and the date is kept. A null result fails to parse and
                    // changes nothing.
                    StartTime_Text = (clockWnd.DataContext as ViewModelClockSet)?.SelectedTime.ToShortTimeString();
                }
            }
            clockWnd.Close();
        }

        /// <summary>
        /// Same flow for the end time. Setting EndTime_Text also derives a new duration from end
        /// minus start.
        /// </summary>
        private void EndTimeClockBtnClick(object parameter)
        {
            ClockSetWnd clockWnd = new ClockSetWnd();

            clockWnd.DataContext = new ViewModelClockSet(_sessionEnd);
            clockWnd.ShowInTaskbar = false;

            foreach (Window ow in Application.Current.Windows)
            {
                if (ow.DataContext != null && ow.DataContext.GetType().Name.Equals("ViewModelConfiguration"))
                {
                    clockWnd.Owner = ow;
                    break;
                }
            }

            clockWnd.ShowDialog();

            if (clockWnd.DialogResult != null)
            {
                if (clockWnd.DialogResult.Value)
                {
                    EndTime_Text = (clockWnd.DataContext as ViewModelClockSet)?.SelectedTime.ToShortTimeString();
                }
            }
            clockWnd.Close();
        }

        /// <summary>
        /// Command for applying the Session Configuration
        /// </summary>
        /// <param name="parameter"></param>
        private void ApplyCommand(object parameter)
        {
            // Sends only when the name is valid and at least one of the listed change bits is set.
            // The other invalid bits are covered by ApplyButton_IsEnabled, not checked here.
            if (((_isInvalid & EnumIsInvalid.SessionName) == 0) && ((_isChanged & (EnumIsChanged.SessionName | EnumIsChanged.Description | EnumIsChanged.TrendInterval | EnumIsChanged.DemandInterval | EnumIsChanged.StartTime | EnumIsChanged.EndTime | EnumIsChanged.Duration | EnumIsChanged.Harm3s | EnumIsChanged.ImmediateStart | EnumIsChanged.Msv3s | EnumIsChanged.AlignTo10minBoundary | EnumIsChanged.MemoryModelType | EnumIsChanged.MotorMonitoring)) != 0))
            {
                sendSessionConfig();
            }
        }

        /// <summary>
        /// Command for Start a new session
        /// </summary>
        /// <param name="parameter"></param>
        private void StartSessionCommand(object parameter)
        {
            // Every invalid bit must be clear, including SessionActive, SessionName and
            // Description. With unsaved changes in any tab, the user must confirm first.
            if (_isInvalid.Equals(EnumIsInvalid.NOT))
            {
                if (CommonProperties.IsAnyUnsavedChanges)
                    if (!Messages.ShowQuestion("QMSG_UnsavedChangesAskIfStartSession", "WCAP_StartSession"))
                        return;

                sendSessionStartRequest();
            }
        }

        /// <summary>
        /// Command for stopping the current session
        /// </summary>
        /// <param name="parameter"></param>
        private void StopSessionCommand(object parameter)
        {
            if ((_isInvalid & EnumIsInvalid.SessionActive) == EnumIsInvalid.SessionActive)
            {
                sendSessionEndRequest();
            }
        }
        #endregion

        #region private Rest Api functions
        /// <summary>
        /// Sends request to Start a new session
        /// </summary>
        private async void sendSessionStartRequest()
        {
            // A disabled connection skips the request entirely. The body is a SessionStart whose
            // cloud_connection_required is null.
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                SessionStart sessionStart = new SessionStart();

                sessionStart.cloud_connection_required = null;
                string jsonBody = JsonSerializer.Serialize(sessionStart);

                // The loop retries while Messages.Show, called with the error and the retry
                // option, returns true; success ends it.
                bool retryOnError = true;
                while (retryOnError)
                {
                    Task<ConnectionCommandResult> taskSessionNew = _connection.SendCommand("session/start", ENUM_HttpMethod.POST, jsonBody, ENUM_ContentType.JSON);
                    await taskSessionNew;

                    ConnectionCommandResult resultSession = taskSessionNew.Result;
                    if (resultSession.Success)
                    {
                        retryOnError = false;

                        SessionStartResponse sessionResponse = JsonSerializer.Deserialize<SessionStartResponse>(resultSession.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

                        // The UUID and the SessionActive bit are recorded before the end time is
                        // fetched, because GetEndTimeForActiveSession needs the UUID.
                        CommonProperties.ActiveSessionUuid = sessionResponse.session_uuid;
                        _isInvalid |= EnumIsInvalid.SessionActive;
                        GetEndTimeForActiveSession();
                        CommonProperties.SessionActivity = ENUM_SessionActivity.active;
                        StopButton_IsEnabled = true;
                        RaisePropertyChanged("StartButton_IsEnabled");
                    }
                    else
                    {
                        // On failure the body is parsed as ErrorMessage, and the user's answer
                        // decides whether to send again.
                        ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(resultSession.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        retryOnError = Messages.Show(errorMessage, "WCAP_CreateNewSession", true, resultSession.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_CreateNewSession");
            }
        }

        /// <summary>
        /// Sends request to stop the active session
        /// </summary>
        private async void sendSessionEndRequest()
        {
            // Nothing is sent until the user confirms the stop.
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                if (Messages.ShowQuestion("QMSG_AskForConfirmOfStopSession", "WCAP_StopActiveSession"))
                {
                    // With no known UUID the loop never runs, so no request is made.
                    bool retryOnError = !string.IsNullOrEmpty(CommonProperties.ActiveSessionUuid);

                    while (retryOnError)
                    {
                        Task<ConnectionCommandResult> taskSessionNew = _connection.SendCommand("session/" + CommonProperties.ActiveSessionUuid + "/end", ENUM_HttpMethod.POST, "", ENUM_ContentType.JSON);
                        await taskSessionNew;

                        ConnectionCommandResult resultSession = taskSessionNew.Result;
                        if (resultSession.Success)
                        {
                            retryOnError = false;
                            SessionEndResponse sessionResponse = JsonSerializer.Deserialize<SessionEndResponse>(resultSession.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                            // Only the state done resets the tab; any other state ends the loop
                            // and leaves everything as it was.
                            if (sessionResponse.session_state.Equals("done"))
                            {
                                CommonProperties.ActiveSessionUuid = null;
                                _isInvalid &= ~EnumIsInvalid.SessionActive;
                                CommonProperties.EndTimeOfActiveSession = null;
                                CommonProperties.SessionActivity = ENUM_SessionActivity.no;

                                // Re-reads the configuration after the session ended, so the form
                                // shows the current settings.
                                getSessionConfig();

                                StopButton_IsEnabled = false;
                                RaisePropertyChanged("SelectedSessionMemoryModelType");
                                RaisePropertyChanged("StartButton_IsEnabled");
                            }
                        }
                        else
                        {
                            ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(resultSession.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                            retryOnError = Messages.Show(errorMessage, "WCAP_StopActiveSession", true, resultSession.FormatedJsonReturnedContent);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_StopActiveSession");
            }
        }

        /// <summary>
        /// Sends request to get Active Session Uuid
        /// </summary>
        private async void getActiveSessionUuid()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;
            try
            {
                // A single attempt without a retry loop; the reply fills
                // CommonProperties.ActiveSessionUuid.
                Task<ConnectionCommandResult> taskGetSessionActive = _connection.SendCommand("session/active", ENUM_HttpMethod.GET, null, ENUM_ContentType.JSON);
                await taskGetSessionActive;

                ConnectionCommandResult result = taskGetSessionActive.Result;
                if (result.Success)
                {
                    SessionActive respondedSessionActive = JsonSerializer.Deserialize<SessionActive>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    CommonProperties.ActiveSessionUuid = respondedSessionActive.session_uuid;
                }
                else
                {
                    ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    // invalid_request or not_implemented is silent only when the shared flag
                    // tested below is set. Any other error is shown without a retry option.
                    if (errorMessage.error_code.Equals("invalid_request") || errorMessage.error_code.Equals("not_implemented"))
                    {
                        if (CommonProperties.IsRhapsody)
                        {
                            // Suppress error if there is no active session
                            return;
                        }
                    }

                    Messages.Show(errorMessage, "WCAP_GetActiveSessionUuid", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_GetActiveSessionUuid");
            }
        }

        /// <summary>
        /// Gets the configuration of the current or queued session.
        /// </summary>
        private async void getSessionConfig()
        {
            // A disabled connection skips the read. There is no retry: errors other than the codes
            // handled below are shown once.
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                Task<ConnectionCommandResult> taskGetSessionConfig = _connection.SendCommand("session/config", ENUM_HttpMethod.GET, null, ENUM_ContentType.JSON);
                await taskGetSessionConfig;

                ConnectionCommandResult result = taskGetSessionConfig.Result;
                if (result.Success)
                {
                    // Below 4.2.0 the reply is rewritten into the 4.2.0 shape before
                    // deserializing, so SessionConfig can hold objects for circular_buffer and
                    // cloud_active.
                    if (AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0))
                        result.ReturnedContent = updateSessionConfigJsonTo420version(result.ReturnedContent);

                    // The new configuration becomes the baseline. updateSessionConfigGUI then
                    // pushes each value through the setters, which compare against this same
                    // object.
                    _readSessionConfig = JsonSerializer.Deserialize<SessionConfig>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

                    if (_readSessionConfig != null)
                        updateSessionConfigGUI();
                }
                else
                {
                    ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

                    // Treated as no session support: the tab is disabled and collapsed.
                    if (errorMessage.error_code.Equals("invalid_request") || errorMessage.error_code.Equals("not_implemented"))
                    {
                        _readSessionConfig = null;
                        IsEnabled_TabLogging = false;
                        Visibility_TabLogging = Visibility.Collapsed;
                        RaisePropertyChanged("IsEnabled_TabLogging");
                        RaisePropertyChanged("Visibility_TabLogging");
                    }
                    else if (errorMessage.error_code.Equals("action_not_allowed_during_active_session"))
                    {
                        // Current session is a queued one
                        _readSessionConfig = null;
                        // Do nothing with the current session GUI
                    }
                    else
                        Messages.Show(errorMessage, "WCAP_GetSessionConfig", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_GetSessionConfig");
            }
        }

        /// <summary>
        /// Rewrites a circular_buffer or cloud_active member that is plain false followed by a
        /// comma into an object. Example: "cloud_active": false, becomes "cloud_active":
        /// {"supported": false,"value": null},. A true value, or a member without a trailing comma,
        /// is left as it was; matching ignores case and $1 keeps the member name.
        /// </summary>
        private string updateSessionConfigJsonTo420version(string oldJsonString)
        {
            string patternAssets = @"""(circular_buffer|cloud_active)""\s*:\s*false\s*,";
            string replacementAssets = @"""$1"": {""supported"": false,""value"": null},";

            return Regex.Replace(oldJsonString, patternAssets, replacementAssets, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Reverse step before sending below 4.2.0. A null circular_buffer or cloud_active, which
        /// JsonSerializer writes by default for members left unset, becomes false; for example
        /// "circular_buffer":null, becomes "circular_buffer": false,. Only a null followed by a
        /// comma is matched.
        /// </summary>
        private string downgradeSessionConfigJsonTo410version(string jsonBody)
        {
            string patternAssets = @"""(cloud_active|circular_buffer)""\s*:\s*null\s*,";
            string replacementAssets = @"""$1"": false,";

            return Regex.Replace(jsonBody, patternAssets, replacementAssets, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Re-raises the end-related properties together. SelectedSessionDuration is included
        /// because its validation reads end minus start for a scheduled start.
        /// </summary>
        private void raiseStopDateTimeProperties()
        {
            RaisePropertyChanged("SessionEndDate");
            RaisePropertyChanged("EndTime_Text");
            RaisePropertyChanged("SelectedSessionDuration");
        }

        /// <summary>
        /// Copies _readSessionConfig by a serialize and deserialize round trip so the baseline
        /// stays untouched, then sets the selected model on the copy. For a circular buffer, start,
        /// end and duration are removed and alignment is turned off when supported. The copy goes
        /// to sendSessionConfig, which then skips building a body from the form.
        /// </summary>
        private void sendMemoryModelChange()
        {
            SessionConfig sessionConfig = JsonSerializer.Deserialize<SessionConfig>(JsonSerializer.Serialize(_readSessionConfig), RestApi.JsonDeserializeOptions.Options);

            sessionConfig.circular_buffer.value = _selectedSessionMemoryModelType.Circular_buffer;
            sessionConfig.cloud_active.value = _selectedSessionMemoryModelType.Cloud_active;

            if (_selectedSessionMemoryModelType.Circular_buffer)
            {
                // Clean Start Time, End Time and Duration
                sessionConfig.duration = null;
                sessionConfig.end_time = null;
                sessionConfig.start_time = null;
                if (_readSessionConfig.pq_interval.supported)
                {
                    sessionConfig.pq_interval.align_to_pq_interval = false;
                }
            }

            sendSessionConfig(sessionConfig);
        }

        /// <summary>
        /// Sends a request for changing the Logging Session Configuration.
        /// </summary>
        private async void sendSessionConfig(SessionConfig sessionConfig = null)
        {
            // With no argument the body is built from the form. Building it needs
            // _readSessionConfig and the selected trend and duration items to be set.
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                // Computed once, so building, downgrading and rewriting the reply all use the same
                // decision.
                bool isFCPV_lowerAs420 = AppGlobalSettings.ProtocolVersions[0].IsLower(4, 2, 0);

                if (sessionConfig == null)
                {
                    sessionConfig = new SessionConfig();

                    // From 4.2.0 on, the memory model is sent as objects. Below that these members
                    // stay null, and the downgrade turns them into false.
                    if (!isFCPV_lowerAs420)
                    {
                        sessionConfig.circular_buffer = new ValueBoolSupportedBool();
                        sessionConfig.circular_buffer.supported = _readSessionConfig.circular_buffer.supported;
                        if (_readSessionConfig.circular_buffer.supported)
                        {
                            sessionConfig.circular_buffer.value = _selectedSessionMemoryModelType.Circular_buffer;
                        }
                        else
                        {
                            sessionConfig.circular_buffer.value = null;
                        }

                        sessionConfig.cloud_active = new ValueBoolSupportedBool();
                        sessionConfig.cloud_active.supported = _readSessionConfig.cloud_active.supported;
                        if (_readSessionConfig.cloud_active.supported)
                        {
                            sessionConfig.cloud_active.value = _selectedSessionMemoryModelType.Cloud_active;
                        }
                        else
                        {
                            sessionConfig.cloud_active.value = null;
                        }
                    }

                    sessionConfig.trend_interval = new ValueAndOptionsIntListNull();
                    // The trend value comes from the selected item directly. The demand value
                    // falls back to 0 when nothing is selected.
                    sessionConfig.trend_interval.value = _selectedSessionTrendInterval.Value;

                    sessionConfig.demand_interval = new ValueAndOptionsIntListNull();
                    sessionConfig.demand_interval.value = getDemandInterval();

                    // Assets
                    sessionConfig.descr = new ValueStrSupportedBool();
                    sessionConfig.descr.supported = _readSessionConfig.descr.supported;

                    // Name and description are sent trimmed, and only when supported and not
                    // blank; otherwise value keeps the SessionConfig default.
                    if (sessionConfig.descr.supported && _sessionDescr.Trim().Length > 0)
                    {
                        sessionConfig.descr.value = _sessionDescr.Trim();
                    }
                    sessionConfig.session_name = new ValueStrSupportedBool();
                    sessionConfig.session_name.supported = _readSessionConfig.session_name.supported;

                    if (sessionConfig.session_name.supported && _sessionName.Trim().Length > 0)
                    {
                        sessionConfig.session_name.value = _sessionName.Trim();
                    }

                    #region Harmonics 3s

                    sessionConfig.store_3s_harmonics = new ValueBoolSupportedBool();
                    // The harmonics object is always present: with support it carries the edited
                    // value, without support a null value and the stored support flag.
                    if (IsSupported_Harmonics_3s)
                    {
                        sessionConfig.store_3s_harmonics.supported = _readSessionConfig.store_3s_harmonics.supported;
                        sessionConfig.store_3s_harmonics.value = IsEnabled_Harmonics_3s;
                    }
                    else
                    {
                        sessionConfig.store_3s_harmonics.supported = _readSessionConfig.store_3s_harmonics != null && _readSessionConfig.store_3s_harmonics.supported;
                        sessionConfig.store_3s_harmonics.value = null;
                    }

                    #endregion Harmonics 3s

                    #region Mains Signalling 3s

                    // Update if it is supported.
                    if (IsSupported_MainsSignalling_3s)
                    {
                        // Sent only when supported; otherwise store_3s_mains_signalling stays
                        // unset.
                        sessionConfig.store_3s_mains_signalling = new ValueBoolSupportedBool();
                        sessionConfig.store_3s_mains_signalling.supported = _readSessionConfig.store_3s_mains_signalling.supported;
                        sessionConfig.store_3s_mains_signalling.value = IsEnabled_MainsSignalling_3s;
                    }

                    #endregion Mains Signalling 3s

                    #region Motor Monitoring

                    if (IsSupported_MotorMonitoring)
                    {
                        // Sent only when supported; otherwise enable_motor_measurement stays
                        // unset.
                        sessionConfig.enable_motor_measurement = new ValueBoolSupportedBool();
                        sessionConfig.enable_motor_measurement.supported = _readSessionConfig.enable_motor_measurement.supported;
                        sessionConfig.enable_motor_measurement.value = IsEnabled_MotorMonitoring;
                    }

                    #endregion

                    // A scheduled start sends start_time and end_time in Unix milliseconds and no
                    // duration; with Maximum above protocol 4.0.0, end_time is null too. An
                    // immediate start sends only duration: null for Maximum above 4.0.0, otherwise
                    // the interval from getDurationInterval, such as 604800000 for the one-week
                    // item.
                    if (_startImmediately == false)
                    {
                        sessionConfig.start_time = SessionStartMsec;

                        if ((_selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum"))) && (AppGlobalSettings.ProtocolVersions[0].IsHigher(4, 0, 0)))
                        {
                            sessionConfig.end_time = null;
                        }
                        else
                        {
                            sessionConfig.end_time = SessionEndMsec;
                        }

                        sessionConfig.duration = null;
                    }
                    else
                    {
                        if ((_selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum"))) && (AppGlobalSettings.ProtocolVersions[0].IsHigher(4, 0, 0)))
                        {
                            sessionConfig.duration = null;
                        }
                        else
                        {
                            sessionConfig.duration = (long)getDurationInterval().TotalMilliseconds;
                        }

                        sessionConfig.start_time = null;
                        sessionConfig.end_time = null;
                    }

                    // When the stored configuration has no pq_interval, the new object is sent
                    // with its defaults.
                    sessionConfig.pq_interval = new PqInterval();
                    if (_readSessionConfig.pq_interval != null)
                    {
                        sessionConfig.pq_interval.supported = _readSessionConfig.pq_interval.supported;
                        if (_readSessionConfig.pq_interval.supported)
                        {
                            // From 4.2.0 the checkbox is not used: alignment is true only for the
                            // one-week item with a linear model and an immediate start. Below
                            // 4.2.0 the user's AlignToPqInterval is sent.
                            if (AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 2, 0))
                            {
                                // always set it to true for a 1 week session
                                if (isOneWeekDuration() && !SelectedSessionMemoryModelType.Circular_buffer && StartImmediately)
                                    sessionConfig.pq_interval.align_to_pq_interval = true;
                                else
                                    sessionConfig.pq_interval.align_to_pq_interval = false;
                            }
                            else
                            {
                                sessionConfig.pq_interval.align_to_pq_interval = AlignToPqInterval;
                            }
                        }
                    }
                }


                string jsonBody = JsonSerializer.Serialize(sessionConfig);
                if (isFCPV_lowerAs420)
                    jsonBody = downgradeSessionConfigJsonTo410version(jsonBody);

                bool retryOnError = true;
                while (retryOnError)
                {
                    Task<ConnectionCommandResult> taskChangePhasesScale = _connection.SendCommand("session/config", ENUM_HttpMethod.PUT, jsonBody, ENUM_ContentType.JSON);
                    await taskChangePhasesScale;

                    ConnectionCommandResult result = taskChangePhasesScale.Result;
                    if (result.Success)
                    {
                        retryOnError = false;

                        // The reply is the configuration now in effect. It is rewritten when
                        // needed, stored as the new baseline and pushed to the form, which clears
                        // every change bit that now matches.
                        if (isFCPV_lowerAs420)
                            result.ReturnedContent = updateSessionConfigJsonTo420version(result.ReturnedContent);

                        _readSessionConfig = JsonSerializer.Deserialize<SessionConfig>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        updateSessionConfigGUI();
                    }
                    else
                    {
                        ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        retryOnError = Messages.Show(errorMessage, "WCAP_SetSessionConfig", true, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_SetSessionConfig");
            }
        }
        #endregion

        #region private functions

        /// <summary>
        /// Selected demand interval in milliseconds, or 0 with no selection; getTrendInterval works
        /// the same way.
        /// </summary>
        private int getDemandInterval()
        {
            return (_selectedSessionDemandInterval != null ? _selectedSessionDemandInterval.Value : 0);
        }

        private int getTrendInterval()
        {
            return (_selectedSessionTrendInterval != null ? _selectedSessionTrendInterval.Value : 0);
        }

        /// <summary>
        ///  updates all the GUI elements with the values from the Session Configuration
        /// </summary>
        private void updateSessionConfigGUI()
        {
            // Precondition: _readSessionConfig is not null. Each value goes through its public
            // setter so the setter recomputes its change bit against the same configuration. The
            // order matters: trend and demand come before duration, and start before end, because
            // later steps read what earlier ones produced.
            if (_readSessionConfig.session_name.supported)
            {
                SessionName = _readSessionConfig.session_name.value;
                IsEnabled_SessionName = true;
            }
            else
            {
                SessionName = null;

                IsEnabled_SessionName = false;
            }

            if (_readSessionConfig.descr.supported)
            {
                SessionDescription = _readSessionConfig.descr.value;
                IsEnabled_SessionDescription = true;
            }
            else
            {
                SessionDescription = null;
                IsEnabled_SessionDescription = false;
            }

            #region Memory Model
            // The memory model is chosen by matching both flags against the combo items; a pair
            // with no matching item leaves the selection as it was. A circular buffer hides the
            // recording period.
            if (_readSessionConfig.circular_buffer != null && _readSessionConfig.circular_buffer.supported && _readSessionConfig.cloud_active != null && _readSessionConfig.cloud_active.supported)
            {
                foreach (ComboBoxItemMemModel memModelComboBox in SessionMemoryModelTypeCollection)
                {
                    if (memModelComboBox.Circular_buffer.Equals(_readSessionConfig.circular_buffer.value))
                    {
                        if (memModelComboBox.Cloud_active.Equals(_readSessionConfig.cloud_active.value))
                        {
                            SelectedSessionMemoryModelType = memModelComboBox;
                        }
                    }
                }

                AreSupported_MemoryTypes = true;
                if (_readSessionConfig.circular_buffer.value.HasValue && _readSessionConfig.circular_buffer.value.Value)
                {
                    IsVisibleRecordingPeriod = false;
                }
                else
                {
                    IsVisibleRecordingPeriod = true;
                }
            }
            else
                AreSupported_MemoryTypes = false;
            #endregion

            #region Trend Interval
            // Both lists are rebuilt from the offered options, and the item equal to the stored
            // value is selected. With no stored value or no match, the previous selection object
            // is kept.
            SessionTrendCollection.Clear();
            foreach (int trendInterval in _readSessionConfig.trend_interval.options)
            {
                ComboBoxItemInt item = new ComboBoxItemInt(getDisplayItemTime(trendInterval), trendInterval);
                SessionTrendCollection.Add(item);
                if (_readSessionConfig.trend_interval.value.HasValue)
                {
                    if (trendInterval == _readSessionConfig.trend_interval.value.Value)
                        SelectedSessionTrendInterval = item;
                }
            }

            #endregion

            #region Demand Interval
            SessionDemandCollection.Clear();
            foreach (int demandInterval in _readSessionConfig.demand_interval.options)
            {
                ComboBoxItemInt item = new ComboBoxItemInt(getDisplayItemTime(demandInterval), demandInterval);
                SessionDemandCollection.Add(item);
                if (_readSessionConfig.demand_interval.value.HasValue)
                {
                    if (demandInterval == _readSessionConfig.demand_interval.value.Value)
                        SelectedSessionDemandInterval = item;
                }
            }
            #endregion

            #region Harmonics 3s
            // Options the remote end does not support are switched off, and their Supported flag
            // hides them.
            if (_readSessionConfig.store_3s_harmonics != null && _readSessionConfig.store_3s_harmonics.supported)
            {
                IsSupported_Harmonics_3s = true;

                if (_readSessionConfig.store_3s_harmonics.value.HasValue)
                    IsEnabled_Harmonics_3s = _readSessionConfig.store_3s_harmonics.value.Value;
            }
            else
            {
                IsSupported_Harmonics_3s = false;
                IsEnabled_Harmonics_3s = false;
            }
            #endregion Harmonics 3s

            #region Mains Signalling 3s
            // Unsupported mains signalling also hides its warning, since
            // checkMsvProperConfiguration is not re-run here.
            if (_readSessionConfig.store_3s_mains_signalling != null && _readSessionConfig.store_3s_mains_signalling.supported)
            {
                IsSupported_MainsSignalling_3s = true;

                if (_readSessionConfig.store_3s_mains_signalling.value.HasValue)
                    IsEnabled_MainsSignalling_3s = _readSessionConfig.store_3s_mains_signalling.value.Value;
            }
            else
            {
                IsSupported_MainsSignalling_3s = false;
                IsEnabled_MainsSignalling_3s = false;
                IsVisible_Msv3s_Warning = false;
            }
            #endregion

            #region Motor Monitoring
            if (_readSessionConfig.enable_motor_measurement != null && _readSessionConfig.enable_motor_measurement.supported)
            {
                IsSupported_MotorMonitoring = true;

                if (_readSessionConfig.enable_motor_measurement.value.HasValue)
                    IsEnabled_MotorMonitoring = _readSessionConfig.enable_motor_measurement.value.Value;
            }
            else
            {
                IsSupported_MotorMonitoring = false;
                IsEnabled_MotorMonitoring = false;
            }
            #endregion

            #region Pq interval
            // From 4.2.0 the alignment checkbox is hidden because sendSessionConfig decides
            // alignment; below that it is shown whenever supported. The stored value is loaded in
            // both cases.
            if (_readSessionConfig.pq_interval != null && _readSessionConfig.pq_interval.supported)
            {
                if (AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 2, 0))
                {
                    Visibility_AlignToPqInterval = Visibility.Hidden;
                }
                else
                {
                    Visibility_AlignToPqInterval = Visibility.Visible;
                }
                if (_readSessionConfig.pq_interval.align_to_pq_interval.HasValue && _readSessionConfig.pq_interval.align_to_pq_interval.Value)
                    AlignToPqInterval = true;
                else
                    AlignToPqInterval = false;
            }
            else
            {
                Visibility_AlignToPqInterval = Visibility.Hidden;
            }
            #endregion

            #region start_time
            // A stored start_time means a scheduled start. The setter runs first, and then the
            // pickers get the stored time in local time.
            if (_readSessionConfig.start_time.HasValue)
            {
                StartImmediately = false;
                updateStartDateTimePickers(_readSessionConfig.start_time.Value.ToWindowsLocalTime());
            }
            else
            {
                StartImmediately = true;
            }

            #endregion

            #region end_time and duration
            // A stored end is placed in the pickers, and the duration is derived from end minus
            // start through setSessionDuration.
            if (_readSessionConfig.end_time.HasValue)
            {
                updateStopDateTimePickers(_readSessionConfig.end_time.Value.ToWindowsLocalTime(), true);

                if (_readSessionConfig.start_time == null && _readSessionConfig.duration == null)
                    _isChanged &= ~EnumIsChanged.Duration;

                raiseStopDateTimeProperties();
            }

            // With neither start nor end, the calculated_duration is shown when present, otherwise
            // the requested duration. A calculated duration without a requested one counts as
            // unchanged.
            if (!_readSessionConfig.start_time.HasValue && !_readSessionConfig.end_time.HasValue)
            {
                if (_readSessionConfig.calculated_duration.HasValue)
                {
                    setSessionDuration(_readSessionConfig.calculated_duration.Value);
                    if (!_readSessionConfig.duration.HasValue)
                        _isChanged &= ~EnumIsChanged.Duration;
                }
                else
                {
                    if (_readSessionConfig.duration.HasValue)
                        setSessionDuration(_readSessionConfig.duration.Value);
                }
            }


            // A scheduled start with both times and no duration clears the Duration bit, because
            // only start and end were sent.
            if (_readSessionConfig.start_time.HasValue && _readSessionConfig.end_time.HasValue && !_readSessionConfig.duration.HasValue)
            {
                if (!_startImmediately)
                    _isChanged &= ~EnumIsChanged.Duration;
            }

            // Above protocol 4.0.0, no end and no duration means the Maximum item. With a stored
            // start, the end becomes start plus buffer and is kept from changing the duration;
            // otherwise only the end-time bit is recomputed.
            if (AppGlobalSettings.ProtocolVersions[0].IsHigher(4, 0, 0))
            {
                if (!_readSessionConfig.end_time.HasValue && !_readSessionConfig.duration.HasValue)
                {
                    if (_readSessionConfig.session_buffer_size.HasValue)
                    {
                        // Maximum is the second to last element
                        SelectedSessionDuration = SessionDurationCollection[SessionDurationCollection.Count - 2];

                        if (!StartImmediately && _readSessionConfig.start_time.HasValue)
                        {
                            updateStopDateTimePickers((_readSessionConfig.start_time.Value + _readSessionConfig.session_buffer_size.Value).ToWindowsLocalTime(), false);
                            RaisePropertyChanged("SelectedSessionDuration");
                        }
                        else
                        {
                            updateIsChangedEndTimeFlag();
                        }
                    }
                }
            }
            #endregion

            // Check if the start button is enabled or not
            updateApplyStartButton();
        }

        /// <summary>
        /// updates IsLabelVisible and Label properties
        /// </summary>
        private void updateInfoDurationLabel()
        {
            // Maximum shows the buffer size only while none of trend, demand, 3-second harmonics,
            // 3-second mains signalling or motor monitoring differs from the stored configuration;
            // otherwise it prompts to apply first. Custom shows its own duration, and any other
            // item hides the label.
            if (_selectedSessionDuration != null && _selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum")))
            {
                if ((_isChanged & (EnumIsChanged.TrendInterval | EnumIsChanged.DemandInterval | EnumIsChanged.Harm3s | EnumIsChanged.Msv3s | EnumIsChanged.MotorMonitoring)) == 0)
                {
                    Visibility_InfoDurationLabel = Visibility.Visible;
                    if (_readSessionConfig.session_buffer_size.HasValue)
                    {
                        TimeSpan bufferSize = TimeSpan.FromMilliseconds(_readSessionConfig.session_buffer_size.Value);
                        InfoDurationLabel = formatTimeSpan(bufferSize);
                    }
                    else
                    {
                        InfoDurationLabel = "( " + LocalizationProvider.GetString("TXT_Unknown") + " )";
                    }
                }
                else
                {
                    Visibility_InfoDurationLabel = Visibility.Visible;
                    InfoDurationLabel = "( " + LocalizationProvider.GetString("TXT_ClickOnApplyButtonToGetMaxDuration") + " )";
                }
            }
            else if (_selectedSessionDuration != null && _selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Custom")))
            {
                Visibility_InfoDurationLabel = Visibility.Visible;
                TimeSpan duration = TimeSpan.FromMilliseconds(_selectedSessionDuration.Value);
                InfoDurationLabel = formatTimeSpan(duration);
            }
            else
            {
                Visibility_InfoDurationLabel = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Builds the text from localized words: days only when nonzero, hours when nonzero or when
        /// days are shown, minutes always, seconds only when positive. For example 26 hours gives (
        /// 1 day 2 hours 0 minute  ) and 90 seconds gives ( 1 minute 30 sec ). Only days and hours
        /// have separate singular and plural words.
        /// </summary>
        private string formatTimeSpan(TimeSpan time)
        {
            string formattedString;
            if (time.Days > 1)
            {
                formattedString = "( " + time.Days.ToString() + " " + LocalizationProvider.GetString("TXT_days") + " ";
            }
            else if (time.Days == 1)
            {
                formattedString = "( " + time.Days.ToString() + " " + LocalizationProvider.GetString("TXT_day") + " ";
            }
            else
            {
                formattedString = "( ";
            }
            if (time.Hours == 1)
            {
                formattedString += time.Hours.ToString() + " " + LocalizationProvider.GetString("TXT_hour") + " ";
            }
            else if (time.Hours != 0 || time.Days != 0)
            {
                formattedString += time.Hours.ToString() + " " + LocalizationProvider.GetString("TXT_hours") + " ";
            }
            formattedString += time.Minutes.ToString() + " " + LocalizationProvider.GetString("TXT_minute") + " ";

            if (time.Seconds > 0)
            {
                formattedString += time.Seconds.ToString() + " " + LocalizationProvider.GetString("TXT_sec") + " )";
            }
            else
            {
                formattedString += " )";
            }

            return formattedString;
        }

        /// <summary>
        ///  Converts from ms to a string for the display values for QuailityTrend and Active Demand
        /// fez_app/public/transient_data/fez/apps/connectivity/text/_datatree_node_sections_definition_.json
        /// </summary>
        /// <param name="timeInMiliseconds"></param>
        /// <returns></returns>
        private string getDisplayItemTime(int timeInMiliseconds)
        {
            // Integer division truncates, so 90000 ms shows as 1 minute and 5400000 ms as 1 hour;
            // 0 means the interval is off.
            if (timeInMiliseconds == 0)
            {
                return LocalizationProvider.GetString("TXT_Off");
            }
            else if (timeInMiliseconds < 60000)
            {
                return (timeInMiliseconds / 1000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_sec");
            }
            else if ((timeInMiliseconds >= 60000) && (timeInMiliseconds < 3600000))
            {
                return (timeInMiliseconds / 60000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_minute");
            }

            return (timeInMiliseconds / 3600000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_hour");//hour
        }

        /// <summary>
        /// Seconds below a minute, minutes below an hour, hours below a day, days below a week,
        /// exactly one week as 1 week, and whole weeks above that. Division truncates and the day
        /// word has no plural: 172800000 gives 2 with the day word, and ten days gives 1 with the
        /// weeks word.
        /// </summary>
        private string getDurationDisplayItem(long timeInMiliseconds)
        {
            if (timeInMiliseconds < 60000)
            {
                return (timeInMiliseconds / 1000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_sec");
            }
            else if ((timeInMiliseconds >= 60000) && (timeInMiliseconds < 3600000))
            {
                return (timeInMiliseconds / 60000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_minute");
            }
            else if ((timeInMiliseconds >= 3600000) && (timeInMiliseconds < 86400000))
            {
                return (timeInMiliseconds / 3600000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_hour");
            }
            else if ((timeInMiliseconds >= 86400000) && (timeInMiliseconds < 604800000))
            {
                return (timeInMiliseconds / 86400000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_day");
            }
            else if (timeInMiliseconds == 604800000)
            {
                return "1" + " " + LocalizationProvider.GetString("TXT_week");
            }
            else
            {
                return (timeInMiliseconds / 604800000).ToString("F0") + " " + LocalizationProvider.GetString("TXT_weeks");
            }
        }

        /// <summary>
        /// Default values for Duration for Studies and Sessions in ms
        /// </summary>
        private void initializeDurationComboBoxItems()
        {
            // The fixed intervals come first, then Maximum with value 0, then Custom starting at
            // the default interval. Other code relies on Maximum being second to last and Custom
            // last. The field is set directly, so no setter side effects run before a
            // configuration exists.
            foreach (Int64 durationInterval in GlobalConst.DurationIntervals)
            {
                ComboBoxItemLong item = new ComboBoxItemLong(getDurationDisplayItem(durationInterval), durationInterval);

                SessionDurationCollection.Add(item);

                if (durationInterval.Equals(GlobalConst.DefaultDurationInterval))
                {
                    _selectedSessionDuration = item;
                }
            }

            SessionDurationCollection.Add(new ComboBoxItemLong(LocalizationProvider.GetString("TXT_Maximum"), 0));
            SessionDurationCollection.Add(new ComboBoxItemLong(LocalizationProvider.GetString("TXT_Custom"), GlobalConst.DefaultDurationInterval));
            RaisePropertyChanged("SelectedSessionDuration");
        }

        /// <summary>
        /// Maximum resolves to the buffer size when it is known; otherwise the item value is used,
        /// which is 0 for Maximum. No selection gives zero.
        /// </summary>
        private TimeSpan getDurationInterval()
        {
            TimeSpan retVal = new TimeSpan(0, 0, 0);

            if (_readSessionConfig != null && _readSessionConfig.session_buffer_size.HasValue && _selectedSessionDuration != null && _selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum")))
            {
                retVal = TimeSpan.FromMilliseconds(_readSessionConfig.session_buffer_size.Value);
            }
            else if (_selectedSessionDuration != null)
            {
                retVal = TimeSpan.FromMilliseconds(_selectedSessionDuration.Value);
            }
            return retVal;
        }

        /// <summary>
        /// Compares the display text with "1 " plus the week word, which matches only the item
        /// built for exactly 604800000 ms.
        /// </summary>
        private bool isOneWeekDuration()
        {
            return (_selectedSessionDuration != null && _selectedSessionDuration.DisplayItem.Equals("1 " + LocalizationProvider.GetString("TXT_week")));
        }

        /// <summary>
        /// Warns when a frequency is configured but neither 3-second storage nor MSV events are
        /// enabled to use it.
        /// </summary>
        private void checkMsvProperConfiguration()
        {
            if (CommonProperties.IsMsvFreqConfigured && (!IsEnabled_MainsSignalling_3s && !CommonProperties.IsMsvEventEnabled))
                IsVisible_Msv3s_Warning = true;
            else
                IsVisible_Msv3s_Warning = false;
        }

        /// <summary>
        /// Selects the duration item matching the given duration, or sets the custom item to it
        /// </summary>
        /// <param name="duration"></param>
        private void setSessionDuration(long duration)
        {
            // The Maximum item is skipped even when its value 0 matches, so a call with 0 ends on
            // Custom unless a fixed item holds 0. If Custom already holds the value, the loop
            // selects it. For example, 5400000 ms with no matching fixed item stores 5400000 in
            // Custom and shows ( 1 hour 30 minute  ).
            foreach (ComboBoxItemLong durationItem in SessionDurationCollection)
            {
                if (durationItem.Value.Equals(duration))
                {
                    if (!durationItem.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum")))
                    {
                        SelectedSessionDuration = durationItem;
                        if (durationItem.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Custom")))
                            Visibility_InfoDurationLabel = Visibility.Visible;
                        return;
                    }
                }
            }

            // If Custom was already selected, the setter sees the same object and skips its end
            // update and label refresh, which is why the label is set here directly.
            SessionDurationCollection[SessionDurationCollection.Count - 1].Value = duration;
            SelectedSessionDuration = SessionDurationCollection[SessionDurationCollection.Count - 1];

            TimeSpan time = TimeSpan.FromMilliseconds(duration);
            InfoDurationLabel = formatTimeSpan(time);
            Visibility_InfoDurationLabel = Visibility.Visible;
            return;
        }

        /// <summary>
        /// Start is blocked while a session runs, when start, end, duration, mains signalling or
        /// memory model are invalid, or while Apply is enabled, so edits must be applied before
        /// starting. Reading ApplyButton_IsEnabled here also runs its side effects.
        /// </summary>
        private bool canEnableStartButton()
        {
            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
                return false;

            return ((_isInvalid & (EnumIsInvalid.StartTime | EnumIsInvalid.EndTime | EnumIsInvalid.Duration | EnumIsInvalid.Msv3s | EnumIsInvalid.MemModelType)) == 0) && !ApplyButton_IsEnabled;
        }

        /// <summary>
        /// Moving the start moves the end by the same amount, keeping the duration; with one hour
        /// selected, a new 10:00 start gives an 11:00 end. The StartTime bit is recomputed only for
        /// a scheduled start, against the stored start in local time.
        /// </summary>
        private void updateStartDateTimePickers(DateTime newDateTime)
        {
            if (!_sessionStart.Equals(newDateTime))
            {
                _sessionStart = newDateTime;
                _sessionEnd = _sessionStart + getDurationInterval();

                RaisePropertyChanged("SessionStartDate");
                RaisePropertyChanged("StartTime_Text");
                RaisePropertyChanged("EndTime_Text");
                RaisePropertyChanged("FirstPossibleStopDate");
                RaisePropertyChanged("LastPossibleStopDate");

                raiseStopDateTimeProperties();
            }

            if (!_startImmediately)
            {
                if (_readSessionConfig != null && _readSessionConfig.start_time != null && newDateTime.Equals(_readSessionConfig.start_time.Value.ToWindowsLocalTime()))
                {
                    _isChanged &= ~EnumIsChanged.StartTime;
                }
                else
                {
                    _isChanged |= EnumIsChanged.StartTime;
                }
                updateApplyStartButton();
            }
        }

        /// <summary>
        /// Sets the end and, when updateDuration is true, derives the duration from it; an end at
        /// or before the start becomes 0. updateSessionConfigGUI passes false for an end computed
        /// from start plus buffer, so Maximum stays selected. The end-time bit is recomputed in
        /// every case.
        /// </summary>
        private void updateStopDateTimePickers(DateTime newDateTime, bool updateDuration = true)
        {
            if (!_sessionEnd.Equals(newDateTime))
            {
                _sessionEnd = newDateTime;
                if (updateDuration)
                {
                    if (_sessionEnd > _sessionStart)
                    {
                        TimeSpan durInterval = _sessionEnd - _sessionStart;
                        setSessionDuration((long)durInterval.TotalMilliseconds);
                    }
                    else
                    {
                        setSessionDuration(0);
                    }
                }
                raiseStopDateTimeProperties();
            }

            updateIsChangedEndTimeFlag();
        }

        /// <summary>
        /// Used only for a scheduled start. The bit is cleared when the end equals the stored end
        /// in local time, or when Maximum is selected and, above protocol 4.0.0, the stored
        /// configuration has neither duration nor end; any other case sets it.
        /// </summary>
        private void updateIsChangedEndTimeFlag()
        {
            if (!_startImmediately)
            {
                if (_readSessionConfig != null)
                {
                    if (_readSessionConfig.end_time != null && _sessionEnd.Equals(_readSessionConfig.end_time.Value.ToWindowsLocalTime()))
                    {
                        _isChanged &= ~EnumIsChanged.EndTime;
                        return;
                    }
                    if (_readSessionConfig != null && _selectedSessionDuration.DisplayItem.Equals(LocalizationProvider.GetString("TXT_Maximum")))
                    {
                        if (!_readSessionConfig.duration.HasValue && (!_readSessionConfig.end_time.HasValue) && AppGlobalSettings.ProtocolVersions[0].IsHigher(4, 0, 0))
                        {
                            _isChanged &= ~EnumIsChanged.EndTime;
                            return;
                        }
                    }
                }
                _isChanged |= EnumIsChanged.EndTime;
            }
        }

        /// <summary>
        /// The getters compute the state, so raising both is how every setter refreshes the
        /// buttons, the timer and the tab header color.
        /// </summary>
        private void updateApplyStartButton()
        {
            RaisePropertyChanged("ApplyButton_IsEnabled");
            RaisePropertyChanged("StartButton_IsEnabled");
        }


        /// <summary>
        /// DateTime.MinValue marks that no start has been chosen yet; the end follows from the
        /// default duration.
        /// </summary>
        private void initializeDateTimePickers()
        {
            _sessionStart = DateTime.MinValue;
            _sessionEnd = _sessionStart + getDurationInterval();
        }

        /// <summary>
        /// Rounds up to a multiple of the window in ticks: adding the window minus one tick before
        /// integer division lifts any partial window, while an exact multiple stays put. Example:
        /// 14:03 with ten minutes gives 14:10, and 14:10 stays 14:10. The result has
        /// DateTimeKind.Unspecified.
        /// </summary>
        private DateTime roundUp(DateTime dt, TimeSpan tsRoundUpTimeWindow)
        {
            return new DateTime((dt.Ticks + tsRoundUpTimeWindow.Ticks - 1) / tsRoundUpTimeWindow.Ticks * tsRoundUpTimeWindow.Ticks);
        }
        #endregion

        /// <summary>
        /// Tests one expander bit in _isExpandedBits.
        /// </summary>
        private bool CheckBit(int bit)
        {
            return BitProcessing.IsSetBit(_isExpandedBits, bit);
        }

        /// <summary>
        /// Writes the bit and stores the whole mask in the registry entries right away, so expander
        /// states persist across sessions of the application.
        /// </summary>
        private void SetBit(int bit, bool val)
        {
            BitProcessing.SetBit(ref _isExpandedBits, bit, val);
            AppGlobalSettings.AppRegistryEntries.ExpanderLoggingTab = _isExpandedBits;
        }
    }
}
