/*
 * Shows and edits a device's Modbus settings (master switch, slave ID, TCP and RTU serial options)
 * and writes them back over the shared connection. On creation and on every "UpdateAllData"
 * notice, getModbusProtocolConfig GETs config/protocol/modbus, stores the reply in
 * _readModbusConfig and pushes it into the bindable properties and combo box collections through
 * updateModbusProtocolConfigGUI. Each setter then compares its field with _readModbusConfig and
 * sets or clears one bit in _isChanged, while the IDataErrorInfo indexer keeps validation failures
 * in _isInvalid. ApplyButton_IsEnabled combines both flag sets with the session state, and
 * ApplyCommand PUTs a Modbus object built from the current values, which becomes the new baseline.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// WPF bindings that use data error validation call the indexer below for each bound property,
    /// and only TcpPort and SlaveID are accepted there.
    /// </summary>
    class ViewModelTabModbus : ExtendedINotifyPropertyChanged, IDataErrorInfo
    {
        #region ==== FIELD ====
        /// <summary>
        /// Shared connection used for both the GET that loads the settings and the PUT that applies
        /// them.
        /// </summary>
        private Connection _connection;
        /// <summary>
        /// Culture captured once at construction and used to parse the numeric text fields, so the
        /// accepted digit format follows the culture of that moment.
        /// </summary>
        private CultureInfo _currentCulture;
        private Brush _tabHeaderColor = Brushes.Black;
        /// <summary>
        /// Left margin for a range label when its field is valid; _marginErr shifts the label 19
        /// units right while a validation message is shown next to the field.
        /// </summary>
        private static string _margin0K = "0,0,0,0";
        private static string _marginErr = "19,0,0,0";
        private TabsCommonProperties _commonProperties;
        /// <summary>
        /// Last configuration reported by the device, from the GET or from the PUT reply. It is the
        /// baseline for change detection and the source of ranges and combo box options, and it
        /// stays null until the first successful read.
        /// </summary>
        private Modbus _readModbusConfig;
        private string _labelOffsetTcpPort = _margin0K;
        private string _labelOffsetSlaveID = _margin0K;

        private ComboBoxItemInt _selectedRtuBaudrate;
        private ComboBoxItemString _selectedRtuParity;
        private ComboBoxItemInt _selectedRtuDatabit;
        private ComboBoxItemInt _selectedRtuStopbit;

        private bool _isSelectedTab;
        private bool _moveFocusOnEnterKey;

        private bool _isEnabledModbusTAB;
        private bool _isModbusOn;

        private bool _isTcpOn;
        private bool _isEnabledTcpSettings;
        private bool _isRtuOn;
        private bool _isEnabledRtuSettings;
        private bool _isEnabledRtuDeviceSettings;
        private bool _isEnabledSlaveID;

        private bool _isEnabledTcpGroup;
        private bool _isEnabledRtuGroup;

        private Visibility _visibilityModbusTAB;

        private int _slaveID;
        private int _tcpPort;
        private string _rtuDevicePath;
        /// <summary>
        /// Stop bit count selected automatically when parity "N" is picked; if no stop bit option
        /// has this value, the selection stays as it was.
        /// </summary>
        private const int _countOfRequiredStopbits = 2;

        /// <summary>
        /// One bit per editable field, set while the field differs from _readModbusConfig. For
        /// example, editing the TCP port and the parity gives TcpPort | RtuParity = 0b1000_1000.
        /// </summary>
        [Flags]
        enum EnumIsChanged
        {
            None = 0b_0000_0000_0000_0000,
            ModbusOnOff = 0b_0000_0000_0000_0001,
            SlaveID = 0b_0000_0000_0000_0010,
            TcpOnOff = 0b_0000_0000_0000_0100,
            TcpPort = 0b_0000_0000_0000_1000,
            RtuOnOff = 0b_0000_0000_0001_0000,
            RtuDevicePath = 0b_0000_0000_0010_0000,
            RtuBaudrate = 0b_0000_0000_0100_0000,
            RtuParity = 0b_0000_0000_1000_0000,
            RtuDatabits = 0b_0000_0001_0000_0000,
            RtuStopbits = 0b_0000_0010_0000_0000
        }
        /// <summary>
        /// Starts as None (default zero), so Apply stays disabled until a setter marks a
        /// difference.
        /// </summary>
        EnumIsChanged _isChanged;

        /// <summary>
        /// One bit per field that fails validation; in this class only SlaveID and TcpPort are ever
        /// set or cleared, by getValidationError.
        /// </summary>
        [Flags]
        private enum EnumIsInvalid
        {
            NOT = 0b_0000_0000_0000_0000,
            ModbusOnOff = 0b_0000_0000_0000_0001,
            SlaveID = 0b_0000_0000_0000_0010,
            TcpOnOff = 0b_0000_0000_0000_0100,
            TcpPort = 0b_0000_0000_0000_1000,
            RtuOnOff = 0b_0000_0000_0001_0000,
            RtuDevicePath = 0b_0000_0000_0010_0000,
            RtuBaudrate = 0b_0000_0000_0100_0000,
            RtuParity = 0b_0000_0000_1000_0000,
            RtuDatabits = 0b_0000_0001_0000_0000,
            RtuStopbits = 0b_0000_0010_0000_0000
        }
        private EnumIsInvalid _isInvalid;
        #endregion

        #region ==== GENERAL ====
        /// <summary>
        /// Command and collections are created before the request is sent, because the reply fills
        /// the collections. getModbusProtocolConfig is async void, so the constructor returns
        /// before any data arrives.
        /// </summary>
        public ViewModelTabModbus(TabsCommonProperties properties, Connection connection)
        {
            //COMMON PROPERTIES
            CommonProperties = properties;
            // Keeps the Apply state in step with the session and lets a global refresh reload this
            // tab.
            CommonProperties.PropertyChanged += commonProperties_PropertyChanged;

            //ESTABLISH CONNECTION
            _connection = connection;

            //CULTURE INFO
            _currentCulture = CultureInfo.CurrentCulture;

            // BUTTONS
            Apply_Command = new RelayCommand(param => ApplyCommand(param));

            //LIST
            RtuBaudrate_Collection = new();
            RtuParity_Collection = new();
            RtuDatabit_Collection = new();
            RtuStopbit_Collection = new();

            //SEND REQUEST
            getModbusProtocolConfig();
        }
        public RelayCommand Apply_Command { get; set; }
        public TabsCommonProperties CommonProperties
        {
            get => _commonProperties;
            set => SetProperty(() => _commonProperties == value, () => _commonProperties = value);
        }
        /// <summary>
        /// Reacts only to two notification names from the shared properties; all others are
        /// ignored.
        /// </summary>
        private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SessionActivityChanged":
                    // Session activity is part of the Apply condition, so the binding must re-read
                    // it.
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                    break;

                case "UpdateAllData":
                    // Discards local edits by reloading from the device; the setters then
                    // recompute the change bits against the fresh baseline.
                    getModbusProtocolConfig();
                    break;
            }
        }
        /// <summary>
        /// Set to Collapsed when the device answers the GET with "invalid_request" or
        /// "not_implemented", and set to Visible on a successful read.
        /// </summary>
        public Visibility Visibility_Modbus
        {
            get => _visibilityModbusTAB;
            set => SetProperty(() => _visibilityModbusTAB == value, () => _visibilityModbusTAB = value);
        }
        public bool IsEnabled_ModbusTAB
        {
            get => _isEnabledModbusTAB;
            set => SetProperty(() => _isEnabledModbusTAB == value, () => _isEnabledModbusTAB = value);
        }


        #endregion

        #region ==== VALIDATION ====
        // ***************************************************************************************
        public string this[string propertyName] => getValidationError(propertyName);
        /// <summary>
        /// Always empty, so no object-level error is reported; errors come only per property
        /// through the indexer.
        /// </summary>
        public string Error => "";
        /// <summary>
        /// Returns the message shown beside a field and updates the matching _isInvalid bit as a
        /// side effect. Validate.IntTxtField checks the parsed value against the device-reported
        /// min and max; an empty result clears the bit and restores the normal label margin, and a
        /// non-empty one sets the bit and uses the error margin.
        /// </summary>
        private string getValidationError(string propertyName)
        {
            string validationMessage = string.Empty;
            // During an active session nothing is validated, the flags keep their previous state,
            // and no error is shown.
            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active)) return string.Empty;

            switch (propertyName)
            {
                case nameof(TcpPort):
                    // Validation only runs once a config is loaded and the TCP settings are
                    // enabled; otherwise the message stays empty and the TcpPort bit keeps
                    // whatever state it had.
                    if (_readModbusConfig != null && IsEnabled_TcpSettings)
                    {
                        validationMessage = Validate.IntTxtField(_tcpPort, _readModbusConfig.tcp_port.range.min, _readModbusConfig.tcp_port.range.max);
                        if (string.IsNullOrEmpty(validationMessage)) _isInvalid &= ~EnumIsInvalid.TcpPort;
                        else _isInvalid |= EnumIsInvalid.TcpPort;
                        LabelOffsetTcpPort = validationMessage == "" ? _margin0K : _marginErr;
                    }
                    break;

                case nameof(SlaveID):
                    // Same guard as TcpPort, tied to whether the device reported a slave ID while
                    // Modbus is on.
                    if (_readModbusConfig != null && IsEnabled_SlaveID)
                    {
                        validationMessage = Validate.IntTxtField(_slaveID, _readModbusConfig.slave_id.range.min, _readModbusConfig.slave_id.range.max);
                        if (string.IsNullOrEmpty(validationMessage)) _isInvalid &= ~EnumIsInvalid.SlaveID;
                        else _isInvalid |= EnumIsInvalid.SlaveID;
                        LabelOffsetSlaveID = validationMessage == "" ? _margin0K : _marginErr;
                    }
                    break;

                default:
                    // Any other property bound with validation reaches this throw, so only these
                    // two fields may be bound that way.
                    throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
            }
            // Each validation can change _isInvalid, so the Apply button state is re-read after
            // every check.
            RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
            // The last field is the tick count with its first seven characters cut off, a short
            // varying stamp that tells log lines apart.
            Messages.Log(ENUM_Log.validation, $"{DateTime.Now:o}" + $"\tViewModelTabModbus.cs\txaml\t*\tViewModelTabModbus\tgetValidationError\tVAL\t{DateTime.Now.Ticks.ToString()[7..]}" + $"\tProperty: { propertyName}\tValidationError: {validationMessage}");
            return validationMessage;
        }
        /// <summary>
        /// The getter has side effects: it reports this tab's change state to the shared properties
        /// and colours the tab header red while any change bit is set. Every RaisePropertyChanged
        /// for this property therefore also refreshes the header colour.
        /// </summary>
        public Boolean ApplyButton_IsEnabled
        {
            get
            {
                bool isChanged = !_isChanged.Equals(EnumIsChanged.None);
                CommonProperties.UpdateTabsChangesState(this.GetType().Name, isChanged);
                if (isChanged) TabHeaderColor = Brushes.Red;
                else TabHeaderColor = Brushes.Black;
                // Enabled only when no field is invalid, at least one field differs from the
                // device, and the session activity is "no". For example, a changed but invalid TCP
                // port keeps the button disabled while the header turns red.
                bool isEnabled = _isInvalid.Equals(EnumIsInvalid.NOT) && isChanged && CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.no);
                Messages.Log(ENUM_Log.validation, $"{DateTime.Now:o}" + $"\tViewModelTabModbus.cs\txaml\t*\tViewModelTabModbus\tApplyButton_IsEnabled\tVAL\t{DateTime.Now.Ticks.ToString()[7..]}" + $"\tReturn: {isEnabled}" + $"\tInvalid:  {_isInvalid}    Changed: {_isChanged}");
                return isEnabled;
            }
        }
        public bool MoveFocusOnEnterKey { get => _moveFocusOnEnterKey; set => SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value); }
        /// <summary>
        /// Selecting the tab also turns on MoveFocusOnEnterKey, and deselecting it turns it off, so
        /// Enter moves focus only on the visible tab.
        /// </summary>
        public bool IsSelectedTab
        {
            get => _isSelectedTab;
            set
            {
                MoveFocusOnEnterKey = value;
                SetProperty(() => _isSelectedTab == value, () => _isSelectedTab = value);
            }
        }
        #endregion --- === VALIDATION ===

        #region ==== MODBUS ====
        public bool IsEnabled_SlaveID
        {
            get => _isEnabledSlaveID;
            set => SetProperty(() => _isEnabledSlaveID == value, () => _isEnabledSlaveID = value);
        }
        /// <summary>
        /// These setters read members of _readModbusConfig, so they are meant to run after a config
        /// has been loaded.
        /// </summary>
        public bool IsModbusOn
        {
            get => _isModbusOn;
            set
            {
                // Switching Modbus cascades: slave ID, TCP group and RTU group enable states
                // follow it, and TCP is forced to the same on or off state.
                SetProperty(() => _isModbusOn == value, () => _isModbusOn = value);
                // The slave ID field is enabled only when the device reported a slave_id entry.
                IsEnabled_SlaveID = _isModbusOn && (_readModbusConfig.slave_id != null);
                // Going through the IsTcpOn setter can also set the TcpOnOff bit. For example,
                // with Modbus and TCP both on at the device, switching Modbus off marks both
                // ModbusOnOff and TcpOnOff as changed.
                IsTcpOn = _isModbusOn;
                IsEnabled_TcpGroup = _isModbusOn;
                IsEnabled_RtuGroup = _isModbusOn && (_readModbusConfig.rtu_enable != null);
                // Changes are tracked only when the device reports modbus_enable; a reported entry
                // without a value counts as changed for either state.
                if (_readModbusConfig.modbus_enable != null)
                {
                    if (_readModbusConfig.modbus_enable.value.HasValue && _readModbusConfig.modbus_enable.value.Value.Equals(_isModbusOn))
                    {
                        _isChanged &= ~EnumIsChanged.ModbusOnOff;
                    }
                    else _isChanged |= EnumIsChanged.ModbusOnOff;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        public string LabelSlaveIdRange
        {
            get
            {
                // Shows the device-reported range, for example "( Min: 1   Max: 247 )" for a range
                // of 1 to 247, or nothing until a slave ID entry is loaded.
                return (_readModbusConfig == null || _readModbusConfig.slave_id == null) ? string.Empty :
                    "( " + LocalizationProvider.GetString("TXT_Min")
                    + ": " + _readModbusConfig.slave_id.range.min.ToString()
                    + "   " + LocalizationProvider.GetString("TXT_Max")
                    + ": " + _readModbusConfig.slave_id.range.max.ToString() + " )";
            }
        }
        public string LabelOffsetSlaveID { get => _labelOffsetSlaveID; set => SetProperty(() => _labelOffsetSlaveID == value, () => _labelOffsetSlaveID = value); }
        /// <summary>
        /// Text that fails to parse becomes 0, because int.TryParse writes 0 to its out value on
        /// failure. For example, "abc" or an empty string stores 0, which is then validated and
        /// compared like any other number.
        /// </summary>
        public string SlaveID
        {
            get => _slaveID.ToString();
            set
            {
                _ = int.TryParse(value, NumberStyles.Integer, _currentCulture, out int tmpValue);
                SetProperty(() => _slaveID == tmpValue, () => _slaveID = tmpValue);

                if (_readModbusConfig.slave_id != null)
                {
                    // The change bit is cleared only when the parsed number equals the device
                    // value, so typing "007" for a device value of 7 counts as unchanged.
                    if (_readModbusConfig.slave_id.value.Equals(_slaveID)) _isChanged &= ~EnumIsChanged.SlaveID;
                    else _isChanged |= EnumIsChanged.SlaveID;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }

        //TCP
        public bool IsEnabled_TcpGroup { get => _isEnabledTcpGroup; set => SetProperty(() => _isEnabledTcpGroup == value, () => _isEnabledTcpGroup = value); }
        /// <summary>
        /// The TCP settings enable state mirrors the switch directly, so turning TCP off disables
        /// the port field and stops its validation.
        /// </summary>
        public bool IsTcpOn
        {
            get => _isTcpOn;
            set
            {
                SetProperty(() => _isTcpOn == value, () => _isTcpOn = value); IsEnabled_TcpSettings = _isTcpOn;
                // Same change rule as the Modbus switch: with no reported value, either state
                // counts as a change.
                if (_readModbusConfig.tcp_enable != null)
                {
                    if (_readModbusConfig.tcp_enable.value.HasValue && _readModbusConfig.tcp_enable.value.Value.Equals(_isTcpOn))
                    {
                        _isChanged &= ~EnumIsChanged.TcpOnOff;
                    }
                    else _isChanged |= EnumIsChanged.TcpOnOff;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        public bool IsEnabled_TcpSettings { get => _isEnabledTcpSettings; set => SetProperty(() => _isEnabledTcpSettings == value, () => _isEnabledTcpSettings = value); }
        /// <summary>
        /// Parses like SlaveID, with failed input stored as 0, and compares the number with the
        /// device's tcp_port value.
        /// </summary>
        public string TcpPort
        {
            get => _tcpPort.ToString();
            set
            {
                _ = int.TryParse(value, NumberStyles.Integer, _currentCulture, out int tmpValue);
                SetProperty(() => _tcpPort == tmpValue, () => _tcpPort = tmpValue);

                if (_readModbusConfig.tcp_port != null)
                {
                    if (_readModbusConfig.tcp_port.value.Equals(_tcpPort)) _isChanged &= ~EnumIsChanged.TcpPort;
                    else _isChanged |= EnumIsChanged.TcpPort;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        public string LabelTcpPortRange
        {
            get
            {
                // Range text built like the slave ID label, and empty until a tcp_port entry is
                // loaded.
                return (_readModbusConfig == null || _readModbusConfig.tcp_port == null) ? string.Empty :
                    "( " + LocalizationProvider.GetString("TXT_Min")
                    + ": " + _readModbusConfig.tcp_port.range.min.ToString()
                    + "   " + LocalizationProvider.GetString("TXT_Max")
                    + ": " + _readModbusConfig.tcp_port.range.max.ToString() + " )";
            }
        }
        public string LabelOffsetTcpPort { get => _labelOffsetTcpPort; set => SetProperty(() => _labelOffsetTcpPort == value, () => _labelOffsetTcpPort = value); }

        //RTU
        public bool IsEnabled_RtuGroup { get => _isEnabledRtuGroup; set => SetProperty(() => _isEnabledRtuGroup == value, () => _isEnabledRtuGroup = value); }
        public bool IsRtuOn
        {
            get => _isRtuOn;
            set
            {
                SetProperty(() => _isRtuOn == value, () => _isRtuOn = value);
                IsEnabled_RtuSettings = _isRtuOn;
                // The device path field is enabled only when RTU is on and the device reported an
                // rtu_device entry, while the other RTU settings follow the switch alone.
                IsEnabled_RtuDeviceSettings = _isRtuOn && _readModbusConfig.rtu_device != null;

                if (_readModbusConfig.rtu_enable != null)
                {
                    if (_readModbusConfig.rtu_enable.value.HasValue && _readModbusConfig.rtu_enable.value.Value.Equals(_isRtuOn))
                    {
                        _isChanged &= ~EnumIsChanged.RtuOnOff;
                    }
                    else _isChanged |= EnumIsChanged.RtuOnOff;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        public bool IsEnabled_RtuSettings { get => _isEnabledRtuSettings; set => SetProperty(() => _isEnabledRtuSettings == value, () => _isEnabledRtuSettings = value); }
        public bool IsEnabled_RtuDeviceSettings { get => _isEnabledRtuDeviceSettings; set => SetProperty(() => _isEnabledRtuDeviceSettings == value, () => _isEnabledRtuDeviceSettings = value); }
        /// <summary>
        /// A null path skips change tracking, so the RtuDevicePath bit keeps its previous state.
        /// </summary>
        public string RtuDevicePath
        {
            get => _rtuDevicePath;
            set
            {
                SetProperty(() => _rtuDevicePath == value, () => _rtuDevicePath = value);

                if (_rtuDevicePath != null && _readModbusConfig.rtu_device != null)
                {
                    if (_readModbusConfig.rtu_device.value.Equals(_rtuDevicePath)) _isChanged &= ~EnumIsChanged.RtuDevicePath;
                    else _isChanged |= EnumIsChanged.RtuDevicePath;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        /// <summary>
        /// The combo box sources are cleared and refilled from the device's option lists on every
        /// config load.
        /// </summary>
        public ObservableCollection<ComboBoxItemInt> RtuBaudrate_Collection { get; set; }
        public ObservableCollection<ComboBoxItemString> RtuParity_Collection { get; set; }
        public ObservableCollection<ComboBoxItemInt> RtuDatabit_Collection { get; set; }
        public ObservableCollection<ComboBoxItemInt> RtuStopbit_Collection { get; set; }

        public ComboBoxItemInt SelectedRtuBaudrate
        {
            get => _selectedRtuBaudrate;
            set
            {
                SetProperty(() => _selectedRtuBaudrate == value, () => _selectedRtuBaudrate = value);
                if (_selectedRtuBaudrate != null && _readModbusConfig.rtu_baudrate != null)
                {
                    if (_readModbusConfig.rtu_baudrate.value.Equals(_selectedRtuBaudrate.Value)) _isChanged &= ~EnumIsChanged.RtuBaudrate;
                    else _isChanged |= EnumIsChanged.RtuBaudrate;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        /// <summary>
        /// Written without SetProperty so that the stop bit adjustment runs only when the selection
        /// really changes, while the change bit below is recomputed on every assignment.
        /// </summary>
        public ComboBoxItemString SelectedRtuParity
        {
            get => _selectedRtuParity;
            set
            {
                if (_selectedRtuParity != value)
                {
                    _selectedRtuParity = value;
                    RaisePropertyChanged(nameof(SelectedRtuParity));
                    if (value != null && _readModbusConfig.rtu_stopbit != null)
                    {
                        // Parity "N" forces two stop bits, and any other parity goes back to the
                        // device's stop bit value. For example, switching from "E" to "N" selects
                        // the stop bit item with value 2 if one exists.
                        if (_selectedRtuParity.Value.Equals("N")) selectCountOfStopbits(_countOfRequiredStopbits);
                        else selectCountOfStopbits(_readModbusConfig.rtu_stopbit.value);
                    }
                }

                // The comparison uses the raw option code held in Value, not the localized display
                // text.
                if (value != null && _readModbusConfig.rtu_parity != null)
                {
                    if (value.Value.Equals(_readModbusConfig.rtu_parity.value))
                    {
                        _isChanged &= ~EnumIsChanged.RtuParity;
                    }
                    else _isChanged |= EnumIsChanged.RtuParity;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        public ComboBoxItemInt SelectedRtuDatabit
        {
            get => _selectedRtuDatabit;
            set
            {
                SetProperty(() => _selectedRtuDatabit == value, () => _selectedRtuDatabit = value);
                if (_selectedRtuDatabit != null && _readModbusConfig.rtu_databit != null)
                {
                    if (_readModbusConfig.rtu_databit.value.Equals(_selectedRtuDatabit.Value)) _isChanged &= ~EnumIsChanged.RtuDatabits;
                    else _isChanged |= EnumIsChanged.RtuDatabits;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }
        public ComboBoxItemInt SelectedRtuStopbit
        {
            get => _selectedRtuStopbit;
            set
            {
                SetProperty(() => _selectedRtuStopbit == value, () => _selectedRtuStopbit = value);
                if (_selectedRtuStopbit != null && _readModbusConfig.rtu_stopbit != null)
                {
                    if (_readModbusConfig.rtu_stopbit.value.Equals(_selectedRtuStopbit.Value)) _isChanged &= ~EnumIsChanged.RtuStopbits;
                    else _isChanged |= EnumIsChanged.RtuStopbits;
                    RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
                }
            }
        }

        //TAB HEADER COLOR
        public Brush TabHeaderColor
        {
            get => _tabHeaderColor;
            set => SetProperty(() => _tabHeaderColor == value, () => _tabHeaderColor = value);
        }

        /// <summary>
        /// Loads the settings from the device. As an async void method it cannot be awaited, and
        /// any exception is caught and shown instead of propagated.
        /// </summary>
        private async void getModbusProtocolConfig()
        {
            // With the connection disabled globally, no request is sent and the tab keeps its
            // current state.
            if (AppGlobalSettings.DisabledConnection) return;
            try
            {
                Task<ConnectionCommandResult> taskGetModbus;
                taskGetModbus = _connection.SendCommand("config/protocol/modbus", ENUM_HttpMethod.GET);
                await taskGetModbus;
                // The task has already completed after the await, so reading Result here does not
                // block.
                ConnectionCommandResult result = taskGetModbus.Result;
                if (result.Success)
                {
                    IsEnabled_ModbusTAB = true;
                    Visibility_Modbus = Visibility.Visible;
                    // The tab is shown before the reply is parsed, so a failure while parsing
                    // leaves it visible and reports the exception.
                    _readModbusConfig = JsonSerializer.Deserialize<Modbus>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateModbusProtocolConfigGUI();
                    return;
                }
                else
                {
                    ErrorMessage msg = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    // These two error codes hide and disable the tab, as the device does not offer
                    // these settings; any other error is shown to the user and leaves the tab as
                    // it was.
                    if (msg.error_code.Equals("invalid_request") || msg.error_code.Equals("not_implemented"))
                    {
                        IsEnabled_ModbusTAB = false;
                        Visibility_Modbus = Visibility.Collapsed;
                        return;
                    }
                    else Messages.Show(msg, "WCAP_GetModbusConfig", false, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex) { Messages.Show(ex, "WCAP_GetModbusConfig"); }
        }

        /// <summary>
        /// Sends only the fields that apply to the current switches: with Modbus off, just
        /// modbus_enable is sent; the TCP port only when TCP is on; the RTU fields only when RTU is
        /// on.
        /// </summary>
        private async void sendModbusProtocolConfig()
        {
            if (AppGlobalSettings.DisabledConnection) return;
            try
            {
                var config = new Modbus();

                config.modbus_enable = new ValueBool { value = _isModbusOn };

                if (_isModbusOn)
                {
                    config.slave_id = new ValueAndRangeInt { value = _slaveID };
                    config.tcp_enable = new ValueBool { value = _isTcpOn };
                    if (_isTcpOn)
                    {
                        config.tcp_port = new ValueAndRangeInt { value = _tcpPort };
                    }
                    config.rtu_enable = new ValueBool { value = _isRtuOn };
                    if (_isRtuOn)
                    {
                        config.rtu_device = new ValueString { value = _rtuDevicePath };
                        // All four RTU combo selections must be set when RTU is on, because their
                        // Value is read directly.
                        config.rtu_baudrate = new ValueAndOptionsIntList { value = SelectedRtuBaudrate.Value };
                        config.rtu_parity = new ValueAndOptionsStrList { value = SelectedRtuParity.Value };
                        config.rtu_databit = new ValueAndOptionsIntList { value = SelectedRtuDatabit.Value };
                        config.rtu_stopbit = new ValueAndOptionsIntList { value = SelectedRtuStopbit.Value };
                    }
                }

                // Serialized once, so every retry sends the same body even if the user edits
                // fields in the meantime.
                string jsonBody = JsonSerializer.Serialize(config);

                bool repeatRequest = true;
                // Repeats the PUT until it succeeds or until Messages.Show, called with retry
                // allowed, returns false.
                while (repeatRequest)
                {
                    Task<ConnectionCommandResult> taskMotorNameplate;
                    taskMotorNameplate = _connection.SendCommand("config/protocol/modbus", ENUM_HttpMethod.PUT, jsonBody);
                    await taskMotorNameplate;
                    ConnectionCommandResult result = taskMotorNameplate.Result;
                    // The reply becomes the new baseline, and reloading the GUI reruns every
                    // setter, which clears the change bits for the values the device accepted.
                    if (result.Success) { repeatRequest = false; _readModbusConfig = JsonSerializer.Deserialize<Modbus>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options); updateModbusProtocolConfigGUI(); }
                    else repeatRequest = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options), "WCAP_SendModbusConfig", true, result.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex) { Messages.Show(ex, "WCAP_SendModbusConfig"); }
        }

        #region ==== OTHERS GENERAL ====
        /// <summary>
        /// Every assignment goes through a setter, so the change bits are recomputed against the
        /// newly stored _readModbusConfig.
        /// </summary>
        private void updateModbusProtocolConfigGUI()
        {
            // IsModbusOn is set first because its setter sets the group enable states and TCP.
            // IsTcpOn is then set again from the device value, or to match it if none is reported.
            if (_readModbusConfig.modbus_enable != null && _readModbusConfig.modbus_enable.value.HasValue) IsModbusOn = _readModbusConfig.modbus_enable.value.Value; else IsModbusOn = false;
            // A missing slave ID becomes an empty string, which the setter stores as 0 without
            // tracking changes, since slave_id is null.
            if (_readModbusConfig.slave_id != null) SlaveID = _readModbusConfig.slave_id.value.ToString(); else SlaveID = string.Empty;
            if (_readModbusConfig.tcp_enable != null && _readModbusConfig.tcp_enable.value.HasValue) IsTcpOn = _readModbusConfig.tcp_enable.value.Value; else IsTcpOn = IsModbusOn;
            if (_readModbusConfig.tcp_port != null) TcpPort = _readModbusConfig.tcp_port.value.ToString(); else TcpPort = string.Empty;
            if (_readModbusConfig.rtu_enable != null && _readModbusConfig.rtu_enable.value.HasValue) IsRtuOn = _readModbusConfig.rtu_enable.value.Value; else IsRtuOn = false;
            if (_readModbusConfig.rtu_device != null) RtuDevicePath = _readModbusConfig.rtu_device.value; else RtuDevicePath = string.Empty;
            // Each option list is rebuilt, and the selection is set only when an option equals the
            // device value; otherwise the selection keeps its old item.
            RtuBaudrate_Collection.Clear();
            if (_readModbusConfig.rtu_baudrate != null)
            {
                foreach (int tmpBaudrate in _readModbusConfig.rtu_baudrate.options)
                {
                    ComboBoxItemInt item = new(tmpBaudrate.ToString(), tmpBaudrate);
                    RtuBaudrate_Collection.Add(item);
                    if (_readModbusConfig.rtu_baudrate.value.Equals(tmpBaudrate)) SelectedRtuBaudrate = item;
                }
            }
            RtuParity_Collection.Clear();
            if (_readModbusConfig.rtu_parity != null)
            {
                int index = 0;
                foreach (string tmpParity in _readModbusConfig.rtu_parity.options)
                {
                    // The display text comes from the localization key "MBUS_" plus the option
                    // code; the raw code is kept as Value so it can be sent back unchanged.
                    string tmpString = LocalizationProvider.GetString("MBUS_" + tmpParity);
                    if (string.IsNullOrEmpty(tmpString)) tmpString = tmpParity; // Display tmpParity if localization is not found.
                    var item = new ComboBoxItemString(tmpString, tmpParity, index++); // Not translation!
                    RtuParity_Collection.Add(item);
                    // Selecting parity here searches the stop bit list before that list is rebuilt
                    // below; the stop bit loop then selects the device's own value, so after a
                    // load the stop bit matches the device even when parity is "N".
                    if (_readModbusConfig.rtu_parity.value.Equals(tmpParity)) SelectedRtuParity = item;
                }
            }
            RtuDatabit_Collection.Clear();
            if (_readModbusConfig.rtu_databit != null)
            {
                foreach (int tmpDatabit in _readModbusConfig.rtu_databit.options)
                {
                    var item = new ComboBoxItemInt(tmpDatabit.ToString(), tmpDatabit);
                    RtuDatabit_Collection.Add(item);
                    if (_readModbusConfig.rtu_databit.value.Equals(tmpDatabit)) SelectedRtuDatabit = item;
                }
            }
            RtuStopbit_Collection.Clear();
            if (_readModbusConfig.rtu_stopbit != null)
            {
                foreach (int tmpStopbit in _readModbusConfig.rtu_stopbit.options)
                {
                    var item = new ComboBoxItemInt(tmpStopbit.ToString(), tmpStopbit);
                    RtuStopbit_Collection.Add(item);
                    if (_readModbusConfig.rtu_stopbit.value.Equals(tmpStopbit)) SelectedRtuStopbit = item;
                }
            }
            // The range labels are computed in their getters, so they must be re-raised after a
            // new config is stored.
            updateRangeLabels();
        }
        #endregion

        #region ==== OTHERS ====
        private void updateRangeLabels()
        {
            RaisePropertyChanged(nameof(LabelTcpPortRange));
            RaisePropertyChanged(nameof(LabelSlaveIdRange));
        }

        /// <summary>
        /// Scans the current stop bit items; if several match, the last one wins, and if none
        /// matches, the selection stays unchanged.
        /// </summary>
        private void selectCountOfStopbits(int countOfStopbits)
        {
            foreach (ComboBoxItemInt item in RtuStopbit_Collection)
            {
                if (item.Value.Equals(countOfStopbits)) SelectedRtuStopbit = item;
            }
        }

        #endregion --- === OTHERS === ---
        #endregion --- === MODBUS ===

        /// <summary>
        /// The mask covers every change bit, so this is the same as checking that any field
        /// changed. Session activity is not checked here, only in ApplyButton_IsEnabled.
        /// </summary>
        private void ApplyCommand(object parameter)
        {
            if (_isInvalid.Equals(EnumIsInvalid.NOT) &&
                (_isChanged &
                (EnumIsChanged.ModbusOnOff |
                EnumIsChanged.SlaveID |
                EnumIsChanged.TcpOnOff |
                EnumIsChanged.TcpPort |
                EnumIsChanged.RtuOnOff |
                EnumIsChanged.RtuDevicePath |
                EnumIsChanged.RtuBaudrate |
                EnumIsChanged.RtuParity |
                EnumIsChanged.RtuDatabits |
                EnumIsChanged.RtuStopbits)) != 0)
            {
                // Starts the async PUT without waiting, so ApplyCommand returns before the device
                // replies.
                sendModbusProtocolConfig();
            }

         }
    }
}
