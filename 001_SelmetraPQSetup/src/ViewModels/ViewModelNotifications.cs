using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Models;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// View model for the View NotifyListBox
    /// </summary>
    internal class ViewModelNotifications : ExtendedINotifyPropertyChanged
    {
        #region: Constructor and local definitions
        private Connection _connection;

        // List of Notification Messages and information about it: code, text, if is checked or not.
        private List<NotificationMessage> _notificationMessageList;
        private TabsCommonProperties CommonProperties;

        public RelayCommand NotifyListBox_OK_Command { get; set; }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="notificationMessageList"></param>
        public ViewModelNotifications(Connection connection, List<NotificationMessage> notificationMessageList, TabsCommonProperties properties)
        {
            // Save the input values in local wariables
            _connection = connection;
            // The copies start unchecked whatever the caller passed, so the dialog always opens
            // with nothing selected and the caller's list is never changed by ticking items.
            _notificationMessageList = new List<NotificationMessage>();
            foreach (NotificationMessage item in notificationMessageList)
            {
                _notificationMessageList.Add(new NotificationMessage(item.NotifyMessage, item.MessageCode, false));
            }
            CommonProperties = properties;

            NotifyListBox_OK_Command = new RelayCommand(notifyListBoxOkCommand);
        }
        #endregion

        public List<NotificationMessage> NotifyMessageList
        {
            get => _notificationMessageList;
        }

        /// <summary>
        /// This function is called when the NotifyListBox OK button is pressed
        /// </summary>
        /// <param name="parameter"></param>
        private void notifyListBoxOkCommand(object parameter)
        {
            sendNotificationsClear();
        }

        /// <summary>
        /// This function is called to clear the selected notifications
        /// </summary>
        private async void sendNotificationsClear()
        {
            // With the connection disabled nothing is sent and the dialog closes without any
            // message.
            if (AppGlobalSettings.DisabledConnection)
            { 
                return;
            }

            // The method is async void, so any exception must be handled here; one escaping it
            // would not reach the command caller.
            try
            {
                // Create the NotificationMessageList to send to the device.
                NotificationMessageList notificationMessageListToClear = new NotificationMessageList();
                notificationMessageListToClear.notifications = new List<string>();

                foreach (NotificationMessage item in _notificationMessageList)
                {
                    if (item.NotifyMessage_IsChecked == true)
                    {
                        notificationMessageListToClear.notifications.Add(item.MessageCode); 
                    }
                }

                // If nothing is checked no request is made and the indicators are not refreshed.
                if (notificationMessageListToClear.notifications.Count > 0)
                {
                    // The body holds only the codes of the checked items, serialized with default
                    // options.
                    string jsonBody = JsonSerializer.Serialize(notificationMessageListToClear);

                    // Send the notifications to clear, retrying while requested
                    bool retry = true;
                    // The loop ends only on success or when the user declines to retry in the
                    // error message, so the same body may be sent several times.
                    while (retry == true)
                    {
                        // Send to the device the current command.
                        Task<ConnectionCommandResult> taskClearing = _connection.SendCommand("device/indicators/notifications", ENUM_HttpMethod.PUT, jsonBody, ENUM_ContentType.JSON);
                        await taskClearing;

                        // Check the send result
                        ConnectionCommandResult sendResult = taskClearing.Result;
                        if (sendResult.Success == true)
                        {
                            retry = false;
                            // Set only after the device accepted the request, so the indicators
                            // are reread only when something was actually cleared.
                            CommonProperties.UpdateIndicators = true;
                        }
                        else
                        {
                            // Convert a JSON to a object
                            ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(sendResult.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                            // The error content is assumed to be an ErrorMessage JSON; if it is
                            // not, deserialization throws and the catch below shows the exception
                            // instead of offering a retry.
                            retry = Messages.Show(errorMessage, "WCAP_SendNotifyClearing", true, sendResult.FormatedJsonReturnedContent);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_SendNotifyClearing");
            }
        }

    }
}
