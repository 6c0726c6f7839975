namespace Selmetra.PQSetup.ViewModels
{
    using Selmetra.PQSetup.Commands;
    using Selmetra.PQSetup.Helpers;
    using Selmetra.PQSetup.Helpers.Instrument;
    using Selmetra.PQSetup.Models;
    using Selmetra.PQSetup.Views;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Text.Json;
    using System.Threading.Tasks;
    using System.Windows;
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// ViewModel for the Main connection window.
    /// </summary>
    internal class ViewModelMain : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Holds the view model of the configuration window.
        /// </summary>
        private ViewModelConfiguration _viewModelConfiguration = null;

        /// <summary>
        /// Holds the Connection object.
        /// </summary>
        private Connection _connection;

        /// <summary>
        /// Holds the connected device
        /// </summary>
        private DeviceInfo _connectedDevice = null;

        /// <summary>
        /// Holds the current selected instrument
        /// </summary>
        private ConnectedInstrument _selectedInstrument = null;

        /// <summary>
        /// When true, the AddLogger button is enabled, else; not.
        /// </summary>
        private bool _isEnabled_ButtonAddLogger;

        /// <summary>
        /// When true, the Setup button is enabled, else; not.
        /// </summary>
        private bool _isEnabled_ButtonSetup;

        /// <summary>
        /// If a user keys in an ip address manually, this is the ip address to use.
        /// </summary>
        private string _hostName;

        /// <summary>
        /// When true, the Add Logger button will have focus, else; not.
        /// </summary>
        private bool _isFocused_ButtonAddLogger;

        /// <summary>
        /// When true, the Cancel (Close) button will have focus, else; not.
        /// </summary>
        private bool _isFocused_ButtonCancel;

        /// <summary>
        /// Instrument discovery
        /// </summary>
        private Discovery _discovery;

        /// <summary>
        /// Holds a collection of connected instruments on the network.
        /// </summary>
        public ObservableCollection<ConnectedInstrument> LoggerCollection { get; set; }

        /// <summary>
        /// Gets or sets if the SETUP button is enabled
        /// </summary>
        public bool Property_IsEnabled_ButtonSetup
        {
            get { return _isEnabled_ButtonSetup; }
            // SetProperty is handed the equality check and the assignment separately, so
            // PropertyChanged is raised only when the stored value actually changes.
            set { SetProperty(() => _isEnabled_ButtonSetup == value, () => _isEnabled_ButtonSetup = value); }
        }

        /// <summary>
        /// Gets or sets if the Connect button is enabled
        /// </summary>
        public bool Property_IsEnabled_ButtonAddLogger
        {
            get { return _isEnabled_ButtonAddLogger; }
            set { SetProperty(() => _isEnabled_ButtonAddLogger == value, () => _isEnabled_ButtonAddLogger = value); }
        }

        /// <summary>
        /// Gets or sets if the Connect button has focus.
        /// </summary>
        public bool Property_IsFocused_ButtonAddLogger
        {
            get { return _isFocused_ButtonAddLogger; }
            set { SetProperty(() => _isFocused_ButtonAddLogger == value, () => _isFocused_ButtonAddLogger = value); }
        }

        /// <summary>
        /// Gets or sets if the Cancel button has focus.
        /// </summary>
        public bool Property_IsFocused_ButtonCancel
        {
            get { return _isFocused_ButtonCancel; }
            set { SetProperty(() => _isFocused_ButtonCancel == value, () => _isFocused_ButtonCancel = value); }
        }

        /// <summary>
        /// Gets or sets the selected instrument
        /// </summary>
        public ConnectedInstrument Property_SelectedInstrument
        {
            get { return _selectedInstrument; }
            set
            {
                // Reassigning the instrument that is already selected does nothing: device info is
                // not fetched again and no change notification is raised.
                if (_selectedInstrument != value)
                {
                    _selectedInstrument = value;

                    // A null selection only clears the field. The Setup button state, the
                    // connection host and the displayed host name all stay as they were.
                    if (_selectedInstrument != null)
                    {
                        // Setup stays disabled until the device info request below succeeds, so it
                        // cannot open with info left over from the previous instrument.
                        Property_IsEnabled_ButtonSetup = false;
                        // The connection host has to be set before GetBasicDeviceInfoForNewDevice
                        // runs, because that request goes to _connection.HostName.
                        _connection.HostName = _selectedInstrument.HostIpAddress;
                        Property_HostName = _selectedInstrument.HostIpAddress;

                        // Instrument changed, clear instrument info. User can obviously connect to this device now
                        GetBasicDeviceInfoForNewDevice();
                    }

                    RaisePropertyChanged(nameof(Property_SelectedInstrument));
                }
            }
        }

        /// <summary>
        /// Gets or sets the instrument info.
        /// </summary>
        public DeviceInfo Property_InstrumentInfo
        {
            get { return _connectedDevice; }
            set { SetProperty(() => _connectedDevice == value, () => _connectedDevice = value); }
        }

        /// <summary>
        /// Gets or sets a manually entered IP address.
        /// </summary>
        public string Property_HostName
        {
            get { return _hostName; }
            set { SetProperty(() => _hostName == value, () => _hostName = value); }
        }

        /// <summary>
        /// A user clicked Add Logger from the main connection window.
        /// </summary>
        public RelayCommand AddLogger_Command { get; set; }

        /// <summary>
        /// When the user refreshes the hostName control with an ip address, this event fires.
        /// </summary>
        public RelayCommand HostNameChanged_Command { get; set; }

        /// <summary>
        /// A user clicked Setup from main connection window.
        /// </summary>
        public RelayCommand OpenSetupDialog_Command { get; set; }

        /// <summary>
        /// A user released a key in the main connection window.
        /// </summary>
        public RelayCommand Window_KeyUp { get; set; }

        /// <summary>
        /// A user asked for the about box.
        /// </summary>
        public RelayCommand AboutBox_Command { get; set; }

        /// <summary>
        /// A user clicked Cancel (close) from the main connection window.
        /// </summary>
        public RelayCommand CancelMainWindow_Command { get; set; }

        /// <summary>
        /// A user clicked the close button of the window, not the Cancel button.
        /// </summary>
        public RelayCommand CloseWindow_Command { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelMain"/> class.
        /// </summary>
        public ViewModelMain()
        {
            // The connection starts with an empty host name and gets a real one only when an
            // instrument is selected.
            _connection = new Connection("");

            // Connection window
            CancelMainWindow_Command = new RelayCommand(CancelMainWindowCommand);
            CloseWindow_Command = new RelayCommand(CloseWindowCommand);
            OpenSetupDialog_Command = new RelayCommand(OpenSetupDialog);
            AddLogger_Command = new RelayCommand(AddLogger);
            HostNameChanged_Command = new RelayCommand(HostNameChanged);
            Window_KeyUp = new RelayCommand(KeyUp);
            AboutBox_Command = new RelayCommand(AboutBoxCommand);
            LoggerCollection = new ObservableCollection<ConnectedInstrument>();

            // Set enable and focus
            _isEnabled_ButtonAddLogger = false;
            _isEnabled_ButtonSetup = false;
            _isFocused_ButtonAddLogger = false;
            _isFocused_ButtonCancel = true;

            // Set ip address/hostname
            _hostName = "";
            
            // Setup lastused IP address
            Property_HostName = AppGlobalSettings.AppRegistryEntries.LastIpAddress;

            // Add Logger is enabled and focused only when a last used address was stored. A null
            // or empty entry leaves Cancel focused.
            if (Property_HostName != null && Property_HostName.Length > 0)
            {
                Property_IsEnabled_ButtonAddLogger = true;
                _isFocused_ButtonAddLogger = true;
                _isFocused_ButtonCancel = false;
            }

            // Discover instruments on network
            _discovery = new Discovery(AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutUdpSocket);
            // The handler is attached before the scan starts, so no discovery notification is
            // missed.
            _discovery.DiscoveryChanged += DiscoveryPropertyChanged;

            // Starts discovery by calling the address change handler directly, as if the network
            // address had changed.
            ScanForActiveInstruments();
        }

        /// <summary>
        /// A user clicked cancel from the main window.
        /// </summary>
        /// <param name="parameter">not used.</param>
        private void CancelMainWindowCommand(object parameter)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// A user closed the window; nothing to do.
        /// </summary>
        /// <param name="parameter">not used.</param>
        private void CloseWindowCommand(object parameter)
        {
        }

        /// <summary>
        /// A user clicked the setup button from the main window, or pressed enter key.
        /// </summary>
        /// <param name="parameter">button clicked (setup or wireless local logger page)</param>
        private void OpenSetupDialog(object parameter)
        {
            try
            {
                Instrument instrument = new Instrument();

                // Init device credentials where not set before
                if (!instrument.InitializeCredentialsWhenNotSet(ref _connectedDevice, ref _connection))
                {
                    return;
                }

                // The REST protocol version is parsed before login, so the login dialog and the
                // configuration window see the version for this device.
                AppGlobalSettings.ParseRestApiProtocolVersion(_connectedDevice.Protocol_Versions);

                // require credentials?
                if (!_connectedDevice.IsPasswdValid)
                {
                    // The login dialog may update _connectedDevice through the ref, which is why
                    // IsPasswdValid is tested again below.
                    AppGlobalSettings.OpenLoginDialog(ref _connectedDevice);
                }

                // The configuration window opens only after a valid login, and only while the
                // connection is not globally disabled.
                if (_connectedDevice.IsPasswdValid && !AppGlobalSettings.DisabledConnection)
                {
                    // Continue Login
                    Configuration configuration = new Configuration();
                    _viewModelConfiguration = new ViewModelConfiguration(_connectedDevice);
                    configuration.DataContext = _viewModelConfiguration;

                    // Avoid: "Cannot set Visibility to a value other than Visible when dialog is being closed by an ancestor dialog."
                    configuration.ShowInTaskbar = false;
                    configuration.Owner = Application.Current.MainWindow; // use parent window as owner to avoid GUI code behind
                    configuration.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_OpenSetupWindow");  // unknown exception
            }
        }

        /// <summary>
        /// A user clicked the add logger from the main window.
        /// </summary>
        /// <param name="parameter">host name or ip address entered by the user.</param>
        private void AddLogger(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            // The text is trimmed so leading or trailing spaces do not turn a valid address or
            // host name into an invalid one.
            string hostName = parameter.ToString().Trim();

            try
            {
                // The rest runs only when Validate.IpAddress returns null for this text. Any other
                // result adds nothing, and Add Logger is still disabled at the end.
                if (Validate.IpAddress(hostName) == null)
                {
                    IPAddress ipAddressOfHostName = null;

                    switch (Uri.CheckHostName(hostName))
                    {
                        case UriHostNameType.Dns:
                            IPHostEntry IPHost = Dns.GetHostEntry(hostName);
                            if (IPHost != null && IPHost.AddressList != null && IPHost.AddressList.Length > 0)
                            {
                                // When the DNS lookup returns several addresses, only the first is
                                // used.
                                ipAddressOfHostName = IPHost.AddressList[0];
                            }

                            break;
                        case UriHostNameType.IPv4:
                        case UriHostNameType.IPv6:
                            IPAddress.TryParse(hostName, out ipAddressOfHostName);
                            break;
                        default:
                            // Anything that is neither a DNS name nor an IPv4 or IPv6 literal is
                            // ignored without a message.
                            ipAddressOfHostName = null;
                            break;
                    }

                    if (ipAddressOfHostName != null)
                    {
                        // Instrument section
                        List<string> descriptions = new List<string> { string.Empty, hostName };
                        // The final true marks the entry as user defined, so it is kept when a new
                        // discovery scan clears the list.
                        ConnectedInstrument connectedInstrument = new ConnectedInstrument(ipAddressOfHostName, descriptions, true);
                        LoggerCollection.Add(connectedInstrument);
                        if (LoggerCollection != null && LoggerCollection.Count > 0)
                        {
                            // Selecting the newly added entry sets its host on the connection and
                            // fetches its device info.
                            Property_SelectedInstrument = LoggerCollection.Last();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_CheckHostName");
                Property_HostName = "";
                Property_IsEnabled_ButtonSetup = false;
            }

            // Add Logger is disabled after every attempt, whether it succeeded or failed, until
            // the host name is edited again.
            Property_IsEnabled_ButtonAddLogger = false;
        }

        /// <summary>
        /// This method captures the KeyEvent: Up.
        /// </summary>
        /// <param name="parameter">Key that the user pressed.</param>
        private void KeyUp(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            // Any key with no mapping falls through to default and resets the language to en-US.
            string cultureInfoStr = "en-US";

            switch (parameter.ToString())
            {
                case "E": cultureInfoStr = "en-US"; break;
                case "F": cultureInfoStr = "fr-FR"; break;
                case "D": cultureInfoStr = "de-DE"; break;
                case "I": cultureInfoStr = "it-IT"; break;
                case "S": cultureInfoStr = "es-ES"; break;
                case "H": cultureInfoStr = "zh-CHS"; break;
                case "R": cultureInfoStr = "ru-RU"; break;
                case "K": cultureInfoStr = "ko-KR"; break;
                case "C": cultureInfoStr = "cs-CZ"; break;
                case "P": cultureInfoStr = "pl-PL"; break;
                case "T": cultureInfoStr = "tr-TR"; break;
                case "B": cultureInfoStr = "pt-BR"; break;
                case "J": cultureInfoStr = "ja-JP"; break;
                case "A": cultureInfoStr = "da-DK"; break;
                case "G": cultureInfoStr = "fi-FI"; break;
                case "N": cultureInfoStr = "nb-NO"; break;
                case "V": cultureInfoStr = "sv-SE"; break;
                case "L": // Set log level
                    // While logging is on, each L press lowers LogSwitch by one. When logging is
                    // off, it jumps to 4. Example: off goes to 4, then later presses give 3 and 2.
                    if (AppGlobalSettings.AppRegistryEntries.IsLogging)  // level 1 (logViewModel, logResponse)
                    {
                        AppGlobalSettings.AppRegistryEntries.LogSwitch--;
                    }
                    else
                    {
                        AppGlobalSettings.AppRegistryEntries.LogSwitch = 4; // 4 = Log All
                    }

                    // Returns early so the log level key leaves the current language unchanged.
                    return;

                case "W": // Use Secure Connection
                    if (AppGlobalSettings.AppRegistryEntries.UseSecureConnection)
                    {
                        AppGlobalSettings.AppRegistryEntries.UseSecureConnection = false;
                    }
                    else
                    {
                        AppGlobalSettings.AppRegistryEntries.UseSecureConnection = true;
                    }

                    // The setting applies from the next start; the language stays unchanged.
                    return;
                default: cultureInfoStr = "en-US"; break;
            }

            // Set all windows laguage
            LocalizeDictionary.Instance.Culture = new System.Globalization.CultureInfo(cultureInfoStr);

            // Save to persistent regiaty
            AppGlobalSettings.AppRegistryEntries.Language = cultureInfoStr;
        }

        /// <summary>
        /// When the user has refreshed the hostname in the connction window, this event fires.
        /// </summary>
        /// <param name="parameter">entered host name.</param>
        private void HostNameChanged(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            // An empty text disables Add Logger. Any other text, including whitespace only,
            // enables it.
            Property_IsEnabled_ButtonAddLogger = parameter.ToString() != "";
            // The inner assignment sets Add Logger focus to true and yields true, so Cancel focus
            // becomes false.
            Property_IsFocused_ButtonCancel = !(Property_IsFocused_ButtonAddLogger = true);
        }

        /// <summary>
        /// Refreshes the device object with current device (logger/instrument)
        /// </summary>
        private async void GetBasicDeviceInfoForNewDevice()
        {
            // Query instrument info for the selected instrument
            string requestedHostName = _connection.HostName;
            try
            {
                // Credentials may not be read yet, but are probably availible, if not, reply is deserialized messaged will show dialog
                _connection.WriteCertInfoToLog = true; // Write Cert info to log file
                Task<ConnectionCommandResult> taskDeviceInfo = _connection.SendDeviceCommand(true, nameof(GetBasicDeviceInfoForNewDevice));
                await taskDeviceInfo;
                ConnectionCommandResult connectionCommandResult = taskDeviceInfo.Result;
                _connection.WriteCertInfoToLog = false; // Do not write Cert info to log file

                // The host changed while waiting, so this reply belongs to another instrument
                if (requestedHostName != _connection.HostName)
                {
                    return;
                }

                if (connectionCommandResult.Success)
                {
                    _connectedDevice = JsonSerializer.Deserialize<DeviceInfo>(connectionCommandResult.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
                    // A new string is built from the connection host so the device gets its own
                    // host name value.
                    _connectedDevice.HostName = new string(_connection.HostName.ToCharArray());
                    if (string.IsNullOrEmpty(_connectedDevice.Name))
                    {
                        // When the device reports no name, a placeholder is built. Example: Type
                        // "PQ", Serial "123" gives "PQ_123*".
                        _connectedDevice.Name = _connectedDevice.Type + "_" + _connectedDevice.Serial + "*";
                    }

                    // The address is saved as the last used one only after a successful reply, so
                    // a host that never answered is not remembered.
                    AppGlobalSettings.AppRegistryEntries.LastIpAddress = _connection.HostName;
                    Property_IsEnabled_ButtonSetup = true;
                }
                else
                {
                    _connectedDevice = null;
                    Property_IsEnabled_ButtonSetup = false;

                    // On failure the reply body is read as an ErrorMessage. If that parsing
                    // throws, the catch below shows the exception instead.
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(connectionCommandResult.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options), "WCAP_GetDeviceInfo", false, connectionCommandResult.FormatedJsonReturnedContent);
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_GetDeviceInfo");
                if (requestedHostName == _connection.HostName)
                {
                    _connectedDevice = null;
                    Property_IsEnabled_ButtonSetup = false;
                }
            }
            finally
            {
                // Raised on every path, so the view always refreshes, including when the device
                // info was cleared to null.
                RaisePropertyChanged(nameof(Property_InstrumentInfo));
            }
        }

        /// <summary>
        /// A user asked for the about box.
        /// </summary>
        /// <param name="parameter">not used.</param>
        private void AboutBoxCommand(object parameter)
        {
            try
            {
                AboutBox aboutBox = new AboutBox();
                ViewModelAboutBox viewModelAboutBox = new ViewModelAboutBox();

                aboutBox.DataContext = viewModelAboutBox;
                // Setting this to false keeps the owned dialog from closing into the state named
                // in the error quoted here.
                aboutBox.ShowInTaskbar = false; // Avoid: "Cannot set Visibility to a value other than Visible when dialog is being closed by an ancestor dialog."

                // Set parent window as owner
                aboutBox.Owner = Application.Current.MainWindow;

                aboutBox.ShowDialog();
                aboutBox.Close();
            }
            catch (Exception exception)
            {
                // Unknown problem creating the about box.
                Messages.Show(exception, "WCAP_AboutBox");
            }
        }

        /// <summary>
        /// Search for instruments
        /// </summary>
        private void ScanForActiveInstruments()
        {
            _discovery.AddressChangedCallback(null, null);
        }

        /// <summary>
        /// Update UI objects when instruments has been found
        /// </summary>
        private void UpdateInstrumentList(Discovery discovery)
        {
            try
            {
                for (int index = 0; index < discovery.ActiveInstruments.Count; index++)
                {
                    // Each add is marshalled to the UI thread because discovery calls this from
                    // outside it, and an ObservableCollection bound to the view must change on the
                    // thread that owns the view.
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        // Duplicates are skipped by IP address, so an instrument found by more
                        // than one scan, or also added by hand, appears only once.
                        if (!LoggerCollection.Any(x => x.IpAddress.Equals(discovery.ActiveInstruments[index].IpAddress)))
                        {
                            LoggerCollection.Add(discovery.ActiveInstruments[index]);
                        }
                    }));
                }

                // Auto selection runs on the UI thread after all adds are done, and only when
                // exactly one instrument is listed and nothing is selected yet.
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // Select the discovered instrument when it is the only one and nothing is selected yet
                    if (LoggerCollection != null)
                    {
                        if (LoggerCollection.Count.Equals(1) && Property_SelectedInstrument == null)
                        {
                            Property_SelectedInstrument = LoggerCollection[0];
                        }
                    }
                }));
            }
            catch (Exception exception)
            {
                // Errors are only logged here, not shown, so a failure during discovery does not
                // open a dialog.
                Messages.Log(ENUM_Log.error, DateTime.Now.ToString("o") + "\t" + typeof(ViewModelMain).Namespace +
                    "\tException inside UpdateInstrumentList() called from Discovery\t" + exception.Message +
                    "\t\t\t\t\t\t");
            }
        }

        /// <summary>
        /// Discovery is about to begin
        /// </summary>
        private void ClearLoggerCollectionExceptUserDefined()
        {
            // The list is rebuilt on the UI thread before each scan. Entries added by the user
            // survive it, and discovered ones are found again by the scan.
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                if (LoggerCollection != null && LoggerCollection.Count > 0)
                {
                    // Copy user defined devices
                    List<ConnectedInstrument> userDefinedConnectedInstruments = LoggerCollection.Where(t => t.IsUserDefined).ToList();

                    // Start over, and insert user defined devices in collection
                    LoggerCollection.Clear();
                    foreach (ConnectedInstrument connectedInstrument in userDefinedConnectedInstruments)
                    {
                        LoggerCollection.Add(connectedInstrument);
                    }

                    // Select last instrumen in collection (latest added instrumen)
                    if (LoggerCollection.Count > 0)
                    {
                        // After the rebuild the last kept user entry is selected. This fetches its
                        // device info again only if it differs from the current selection.
                        Property_SelectedInstrument = LoggerCollection.Last();
                    }
                }
            }));
        }

        /// <summary>
        /// Receive events from Instrument searching (UDP)
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void DiscoveryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Discovery reports its progress through PropertyChanged names. Only these two names
            // are handled, and any other name is ignored.
            if (e.PropertyName.Equals("UpdateInstrumentsList"))
            {
                UpdateInstrumentList((Discovery)sender);
            }
            else if (e.PropertyName.Equals("StartIpAddressesScan"))
            {
                ClearLoggerCollectionExceptUserDefined();
            }
        }
    }
}
