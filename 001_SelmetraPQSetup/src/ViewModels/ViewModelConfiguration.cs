/*
 * Runs the device configuration window. Once the login is valid, it opens a Connection to the
 * device host and builds nine tab view models. All nine share that connection and one
 * TabsCommonProperties object, and each is exposed through a typed property. A DispatcherTimer
 * polls "device/indicators" every ten seconds and copies battery, session, notification, storage
 * and Wi-Fi state into the shared properties. Tabs signal back through property-change events on
 * that shared object, which can ask for an immediate poll, stop polling, or close windows. Closing
 * stops the tabs' own update loops and the poll timer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Views;

namespace Selmetra.PQSetup.ViewModels
{
    internal class ViewModelConfiguration: ExtendedINotifyPropertyChanged
    {
        public ViewModelTabInstrument TabInstrument { get; set; }
        public ViewModelTabTopology TabTopology { get; set; }
        public ViewModelTabMeasurement TabMeasurement { get; set; }
        public ViewModelTabConnectionVerification TabConnectionVerification { get; set; }
        public ViewModelTabEventTriggers TabEventTriggers { get; set; }
        public ViewModelTabAuxProbes TabAuxProbes { get; set; }
        public ViewModelTabLogging TabLogging { get; set; }
        public ViewModelTabMotorAnalyze TabMotorAnalysis { get; set; }
        public ViewModelTabModbus TabModbus { get; set; }

        /// <summary>
        /// True until stopTimers runs. closeWindowCommand checks it so the stop happens only once.
        /// The exception path in getDeviceIndicatorsState checks it so polling is not restarted
        /// after the window has shut down.
        /// </summary>
        private bool _isTimersRunning = true;
        /// <summary>
        /// Created in the constructor with a ten-second interval. Its Tick runs on the UI thread,
        /// so the handler can set bound properties directly.
        /// </summary>
        private DispatcherTimer _updateIndicatorsStatusTimer;
        /// <summary>
        /// Set only by the "DisableUpdateIndicators" request and never cleared in this class. It
        /// stops the exception path from restarting the timer.
        /// </summary>
        private bool _isIndicatorsPollDisabled;

        private readonly DeviceInfo _deviceInfo;
        private Connection _connection;

        /// <summary>
        /// Holds the tab view models as plain objects, in the order they are added. The typed Tab*
        /// properties point at these same instances.
        /// </summary>
        private ObservableCollection<object> _tabs;
        private TabsCommonProperties _commonProperties;
        private Visibility _isNotifyButtonVisible;
        private string _notifyToolTip;
        /// <summary>
        /// Rebuilt from scratch on each successful indicators poll and handed to the notifications
        /// dialog when the notify button is pressed.
        /// </summary>
        private List<NotificationMessage> _readNotificationsList;

        public RelayCommand CloseConfigurationDialog_Command { get; set; }
        public RelayCommand AboutBox_Command { get; set; }
        public RelayCommand CloseWindow_Command { get; set; }
        public RelayCommand NotifyButton_Command { get; set; }

        /// <summary>
        /// If the password is still invalid after the login dialog, the constructor returns before
        /// the connection, commands, tabs and timer exist.
        /// </summary>
        public ViewModelConfiguration(DeviceInfo deviceInfo)
        {
            _deviceInfo = deviceInfo;

            _isNotifyButtonVisible = Visibility.Hidden;
            StatusIcons_IsVisible = (_deviceInfo.IsRhapsody == true ? Visibility.Hidden : Visibility.Visible);

            if (!_deviceInfo.IsPasswdValid)
            {
                // Passed by ref so the login dialog can update the device info; IsPasswdValid is
                // read again right after.
                AppGlobalSettings.OpenLoginDialog(ref _deviceInfo);
                if(!_deviceInfo.IsPasswdValid)
                {
                    return;
                }
            }

            // The wait cursor covers connection and tab construction. The first indicators request
            // is only started, not awaited, before the cursor is reset at the end.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // One connection using the first configured protocol version is shared by every tab,
            // the poll, and the notifications dialog.
            _connection = new Connection(_deviceInfo.HostName, _deviceInfo.Credentials, AppGlobalSettings.ProtocolVersions[0].ProtocolVersion);

            _readNotificationsList = new List<NotificationMessage>();

            CloseConfigurationDialog_Command = new RelayCommand(closeConfigurationDialogCommand);
            AboutBox_Command = new RelayCommand(AboutBoxCommand);
            CloseWindow_Command = new RelayCommand(closeWindowCommand);
            NotifyButton_Command = new RelayCommand(notifyButtonCommand);

            CommonProperties = new TabsCommonProperties();
            // Property names raised on the shared object act as requests from the tabs;
            // commonProperties_PropertyChanged turns them into actions.
            CommonProperties.PropertyChanged += commonProperties_PropertyChanged;
            CommonProperties.IsRhapsody = _deviceInfo.IsRhapsody;

            // Every tab gets the same CommonProperties and connection. Only the instrument tab
            // also gets the device info, and it receives the constructor argument rather than the
            // field.
            _tabs = new ObservableCollection<object>
            {
                new ViewModelTabInstrument(deviceInfo, _connection, CommonProperties),
                new ViewModelTabTopology(CommonProperties, _connection),
                new ViewModelTabMeasurement(CommonProperties, _connection),
                new ViewModelTabMotorAnalyze(CommonProperties, _connection),
                new ViewModelTabEventTriggers(CommonProperties, _connection),
                new ViewModelTabConnectionVerification(CommonProperties, _connection),
                new ViewModelTabAuxProbes(CommonProperties, _connection),
                new ViewModelTabModbus(CommonProperties, _connection),
                new ViewModelTabLogging(CommonProperties, _connection)
            };

            // Tabs are matched by runtime type-name strings. If a tab class is renamed without
            // updating its case label, its typed property stays null. Types with no matching case
            // fall through to default.
            for (int i=0; i<_tabs.Count; i++)
            {
                switch (_tabs[i].GetType().Name)
                {
                    case "ViewModelTabInstrument":
                        TabInstrument = (ViewModelTabInstrument)_tabs[i];
                        break;
                    case "ViewModelTabTopology":
                        TabTopology = (ViewModelTabTopology)_tabs[i];
                        break;
                    case "ViewModelTabMeasurement":
                        TabMeasurement = (ViewModelTabMeasurement)_tabs[i];
                        break;
                    case "ViewModelTabConnectionVerification":
                        TabConnectionVerification = (ViewModelTabConnectionVerification)_tabs[i];
                        break;
                    case "ViewModelTabEventTriggers":
                        TabEventTriggers = (ViewModelTabEventTriggers)_tabs[i];
                        break;
                    case "ViewModelTabAuxProbes":
                        TabAuxProbes = (ViewModelTabAuxProbes)_tabs[i];
                        break;
                    case "ViewModelTabModbus":
                        TabModbus = (ViewModelTabModbus)_tabs[i];
                        break;
                    case "ViewModelTabMotorAnalyze":
                        TabMotorAnalysis = (ViewModelTabMotorAnalyze)_tabs[i];
                        break;
                    case "ViewModelTabLogging":
                        TabLogging = (ViewModelTabLogging)_tabs[i];
                        break;
                    default:
                        break;
                }
            }

            _updateIndicatorsStatusTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(10)
            };
            _updateIndicatorsStatusTimer.Tick += updateIndicatorsStatus;

            // One poll right away fills the icons without waiting the first ten seconds; the timer
            // then takes over.
            updateIndicatorsStatus(null, null);
            _updateIndicatorsStatusTimer.Start();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Used both as the timer's Tick handler and directly with null arguments from the
        /// constructor.
        /// </summary>
        private void updateIndicatorsStatus(object? sender, EventArgs? e)
        {
            getDeviceIndicatorsState();
        }

        public TabsCommonProperties CommonProperties
        {
            get { return _commonProperties; }
            set
            {
                SetProperty(() => _commonProperties == value, () => _commonProperties = value);
            }
        }

        public Visibility NotifyButton_IsVisible
        {
            get { return _isNotifyButtonVisible; }
            set
            {
                SetProperty(() => _isNotifyButtonVisible == value, () => _isNotifyButtonVisible = value);
            }
        }

        /// <summary>
        /// Set only in the constructor from IsRhapsody; it raises no change notification.
        /// </summary>
        public Visibility StatusIcons_IsVisible { get; set; }
                
        /// <summary>
        /// Read-only. updateIconIndicators rebuilds the backing field and raises the change by name
        /// itself.
        /// </summary>
        public string NotifyButton_ToolTip
        {
            get { return _notifyToolTip; }
        }

        /// <summary>
        /// Asks for confirmation only when the shared properties report unsaved changes. Closing is
        /// requested by setting CloseWindow on the shared object, not by closing a window here.
        /// </summary>
        private void closeConfigurationDialogCommand(object? parameter)
        {
            if (CommonProperties.IsAnyUnsavedChanges)
            {
                if (!Messages.ShowQuestion("QMSG_UnsavedChangesAskIfClose", "WCAP_ClosingSetupTool"))
                {
                    return;
                }
            }
            CommonProperties.CloseWindow = ENUM_CloseWindow.setupWnd;
        }
        /// <summary>
        /// Only stops the timers, and only if they are still running; it closes nothing itself.
        /// </summary>
        private void closeWindowCommand(object? parameter)
        {
            if (_isTimersRunning)
            {
                stopTimers();
            }
        }
        /// <summary>
        /// Each tab with its own update loop is stopped through its own method. Topology,
        /// Measurement, EventTriggers and Modbus have no case and are left as they are. The
        /// indicators timer stops last and _isTimersRunning is cleared, which also blocks the
        /// exception-path restart.
        /// </summary>
        private void stopTimers()
        {
            for (int i = 0; i < _tabs.Count; i++)
            {
                switch (_tabs[i].GetType().Name)
                {
                    case "ViewModelTabInstrument":
                        ((ViewModelTabInstrument)_tabs[i]).StopUpdateReadings();
                        break;
                    case "ViewModelTabConnectionVerification":
                        ((ViewModelTabConnectionVerification)_tabs[i]).StopUpdateReadings();
                        break;
                    case "ViewModelTabAuxProbes":
                        ((ViewModelTabAuxProbes)_tabs[i]).StopUpdateAuxMeasurement();
                        break;
                    case "ViewModelTabMotorAnalyze":
                        ((ViewModelTabMotorAnalyze)_tabs[i]).StopUpdateMotorVerification();
                        break;
                    case "ViewModelTabLogging":
                        ((ViewModelTabLogging)_tabs[i]).StopValidateStartButton();
                        break;
                    default:
                        break;
                }
            }
            _updateIndicatorsStatusTimer.Stop();
            _isTimersRunning = false;
        }

        /// <summary>
        /// Does nothing for IsRhapsody devices. Otherwise it shows a modal notifications window
        /// owned by the main window, built from the notification list of the latest poll. Any
        /// exception is reported under the WCAP_ShowNotificationDlg caption.
        /// </summary>
        private void notifyButtonCommand(object? notUsed)
        {
            try
            {
                if (_deviceInfo.IsRhapsody == true)
                {
                    return;
                }
                var deviceNotificationsWindow = new DeviceNotifications();
                deviceNotificationsWindow.DataContext = new ViewModelNotifications(_connection, _readNotificationsList, CommonProperties);
                deviceNotificationsWindow.ShowInTaskbar = false;
                deviceNotificationsWindow.Owner = Application.Current.MainWindow;
                deviceNotificationsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_ShowNotificationDlg");
            }
        }

        /// <summary>
        /// Reads indicators on the device - some icons on the main setup window frame
        /// </summary>
        private async void getDeviceIndicatorsState()
        {
            // With connections globally disabled, no request is sent, but the timer keeps ticking
            // and calling back here.
            if (AppGlobalSettings.DisabledConnection == true)
            {
                return;
            }

            try
            {
                var taskGetPowerInfo = _connection.SendCommand("device/indicators", ENUM_HttpMethod.GET);
                await taskGetPowerInfo;
                // The task has already completed after the await, so reading Result does not
                // block.
                ConnectionCommandResult resultCommand = taskGetPowerInfo.Result;
                if (resultCommand.Success == true)
                {
                    DeviceIndicators deviceIndicators = JsonSerializer.Deserialize<DeviceIndicators>(resultCommand.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options)!;
                    updateIconIndicators(deviceIndicators);
                }
                else
                {
                    // A failed response body is parsed as ErrorMessage and shown. The timer keeps
                    // running, so an error that persists is shown again on each ten-second tick.
                    var errorMessage = JsonSerializer.Deserialize<ErrorMessage>(resultCommand.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options)!;
                    Messages.Show(errorMessage, "WCAP_GetDeviceIndicatorsState", false, resultCommand.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex)
            {
                // The timer stops while the exception message is up, so further ticks do not stack
                // more messages. It restarts only if it was running before, stopTimers has not run
                // meanwhile, and polling has not been disabled.
                bool wasPolling = _updateIndicatorsStatusTimer.IsEnabled;
                _updateIndicatorsStatusTimer.Stop();
                Messages.Show(ex, "WCAP_GetDeviceIndicatorsState");
                if (wasPolling && _isTimersRunning && !_isIndicatorsPollDisabled)
                {
                    _updateIndicatorsStatusTimer.Start();
                }
            }
        }
        /// <summary>
        /// Maps one indicators reply onto the shared properties and this view model's notification
        /// state; it is called only after a successful poll.
        /// </summary>
        private void updateIconIndicators(DeviceIndicators deviceIndicators)
        {
            // Battery charge is reported only when mains_connected is false; any other value
            // stores -1.
            if (deviceIndicators.mains_connected == false)
            {
                CommonProperties.BatteryStatus = deviceIndicators.battery_charge_state;
            }
            else
            {
                CommonProperties.BatteryStatus = -1;
            }

            if(deviceIndicators.session_state != null)
            {
                // "pending", "active" and "transferring_buffer" all count as an active session.
                // The end time is requested from the Logging tab only while it is still empty, so
                // a running session does not trigger a request on every poll. Any other state, or
                // a null state, clears the end time so the next session fetches it again.
                switch (deviceIndicators.session_state)
                {
                    case "pending":
                    case "active":
                    case "transferring_buffer":
                        if (string.IsNullOrEmpty(CommonProperties.EndTimeOfActiveSession) == true) //this value is updated in Logging tab
                        {
                            TabLogging.GetEndTimeForActiveSession();
                        }
                        CommonProperties.SessionActivity = ENUM_SessionActivity.active;
                        break;
                    default:
                        CommonProperties.EndTimeOfActiveSession = null;
                        CommonProperties.SessionActivity = ENUM_SessionActivity.no;
                        break;
                }
            }
            else
            {
                CommonProperties.EndTimeOfActiveSession = null;
                CommonProperties.SessionActivity = ENUM_SessionActivity.no;
            }

            // The list mirrors only the latest reply. For keys "x" and "y", the tooltip is the
            // NTF_Header text plus ":", then "\n - " with the NTF_x text and "\n - " with the
            // NTF_y text, then a blank line and the NTF_Info text.
            _readNotificationsList.Clear();
            if (deviceIndicators.notifications != null && deviceIndicators.notifications.Length > 0)
            {
                NotifyButton_IsVisible = Visibility.Visible;
                _notifyToolTip = LocalizationProvider.GetString("NTF_Header") + ":";
                foreach (string notificationKey in deviceIndicators.notifications)
                {
                    string message = LocalizationProvider.GetString("NTF_" + notificationKey);
                    _readNotificationsList.Add(new NotificationMessage(message, notificationKey, false));
                    _notifyToolTip += "\n - " + message;
                }
                _notifyToolTip += "\n\n" + LocalizationProvider.GetString("NTF_Info");
                RaisePropertyChanged("NotifyButton_ToolTip");
            }
            else
            {
                // The tooltip text is not rebuilt when there are no notifications; only the button
                // is hidden.
                NotifyButton_IsVisible = Visibility.Hidden;
            }

            // The int cast drops any fractional part, so 73.9 is stored as 73.
            CommonProperties.UsedMemory = (int)deviceIndicators.storage_used_percentage;

            // A missing RSSI value is stored as 0.
            if (deviceIndicators.wifi_client_rssi.HasValue == true)
            {
                CommonProperties.WifiStrength = (int)deviceIndicators.wifi_client_rssi.Value;
            }
            else
            {
                CommonProperties.WifiStrength = 0;
            }

        }

        /// <summary>
        /// Acts on requests signalled through property names on the shared object; every other
        /// property change is ignored.
        /// </summary>
        private void commonProperties_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "UpdateIndicators":
                    {
                        // An immediate poll outside the timer schedule; the timer's next tick is
                        // not moved.
                        getDeviceIndicatorsState();
                        break;
                    }
                case "DisableUpdateIndicators":
                    {
                        // Polling stays off for the life of this view model, because nothing here
                        // sets the flag back or restarts the timer.
                        _updateIndicatorsStatusTimer.Stop();
                        _isIndicatorsPollDisabled = true;
                        break;
                    }

                case "CloseSetupWindow":
                    {
                        stopTimers();
                        // Closes every open window whose DataContext type name is
                        // ViewModelConfiguration, including the one bound to this instance.
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window.DataContext != null && window.DataContext.GetType().Name.Equals("ViewModelConfiguration"))
                            {
                                window.Close();
                            }
                        }
                        break;
                    }

                case "ClosePQSetup":
                    {
                        stopTimers();
                        Window? mainViewWindow= null;
                        // Configuration windows close during the loop; the main window is only
                        // remembered and closed after it. If several match, the last one found is
                        // closed.
                        foreach (Window window in Application.Current.Windows)
                        {
                            if (window.DataContext != null && window.DataContext.GetType().Name.Equals("ViewModelMain"))
                            {
                                mainViewWindow = window;
                            }
                            if (window.DataContext != null && window.DataContext.GetType().Name.Equals("ViewModelConfiguration"))
                            {
                                window.Close();
                            }
                        }
                        mainViewWindow?.Close();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void AboutBoxCommand(object? parameter)
        {
            try
            {
                var aboutBox = new AboutBox();
                var dataContext = new ViewModelAboutBox();
                aboutBox.DataContext = dataContext;
                aboutBox.ShowInTaskbar = false;
                aboutBox.Owner = Application.Current.MainWindow;
                aboutBox.ShowDialog();
                // ShowDialog has already returned once the user dismisses the box; Close is called
                // after that.
                aboutBox.Close();
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_AboutBox");
            }
        }
    }
}
