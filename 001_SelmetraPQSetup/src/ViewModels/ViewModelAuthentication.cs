/*
 * Lets the user replace the instrument's login name and password and sends the result to the
 * device. Three password sub-view-models call back into the handlers below on every edit. Each
 * callback and each user name edit re-runs EnableOkButton. The OK button is enabled only when the
 * old password matches the connection's stored credentials, the new user name matches its pattern,
 * and the new password matches its pattern and equals the verification entry. On OK, the new
 * "user:password" pair is Base64-encoded and sent with PUT to "update_credentials". Only after the
 * device accepts it are the user name in the configuration and the connection's credentials
 * replaced.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Security;
using System.Text.Json;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// View model for the PQSetup authentication window.
    /// </summary>
    class ViewModelAuthentication : ExtendedINotifyPropertyChanged
    {
        private InstrumentConfiguration _instrumentConfiguraton;
        private Connection _connection;
        private SecureString _verifyPassword;
        private SecureString _newPassword;
        private bool? _dialogResult;
        /// <summary>
        /// Set only by oldSecurePassword. It keeps its last value while the old password entry is
        /// outside the allowed length range.
        /// </summary>
        private bool _isOldPasswordCorrect;
        private string _newUserName;
        /// <summary>
        /// Base64 of UTF-8 "user:password". It starts as the connection's current credentials and
        /// is rebuilt by CreateCredentials just before sending.
        /// </summary>
        private string _newCredentials;
        private bool _moveFocusOnEnterKey = false;

        /// <summary>
        /// Gets or sets data context of this window
        /// </summary>
        public ViewModelAuthentication ViewModelAuthenticationDataContext
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data context for the old password.
        /// </summary>
        public ViewModelPassword ViewModelOldPasswordDataContext
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data context for the new password.
        /// </summary>
        public ViewModelPassword ViewModelPasswordDataContextNew
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the data context for the verification of new password.
        /// </summary>
        public ViewModelPassword ViewModelPasswordVerifyDataContext
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the command for pressing ok button
        /// </summary>
        public RelayCommand ButtonOK_Command
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the command for pressing cancel button
        /// </summary>
        public RelayCommand ButtonCancel_Command
        {
            get;
            set;
        }

        #region Constructors
        /// <summary>
        /// Constructor class
        /// </summary>
        /// <param name="instrumentConfiguraton"> This holds the actual settings and parameters.</param>
        /// <param name="connection"> Handles the communication setup between PC and Clamp.</param>
        public ViewModelAuthentication(ref InstrumentConfiguration instrumentConfiguraton, ref Connection connection)
        {
            // The configuration and connection objects are stored and shared, not copied.
            // OldUserName and a successful update write straight into them.
            _instrumentConfiguraton = instrumentConfiguraton;
            _connection = connection;
            _newCredentials = connection.Credentials;
            _newUserName = instrumentConfiguraton.UserName;

            MaxUserNameLength = GlobalConst.MAX_USERNAME_LENGTH;
            ButtonOK_Command = new RelayCommand(buttonOk);
            ButtonCancel_Command = new RelayCommand(buttonCancel);
            ViewModelAuthenticationDataContext = this;
            // Each password sub-view-model gets one of the private handlers as its callback, so
            // typing in a password box feeds the validation below.
            ViewModelOldPasswordDataContext = new ViewModelPassword(oldSecurePassword);
            ViewModelPasswordDataContextNew = new ViewModelPassword(securePassword);
            ViewModelPasswordVerifyDataContext = new ViewModelPassword(securePasswordVerify);
            MoveFocusOnEnterKey = true;
        }
        #endregion //Constructor
        #region Properties

        /// <summary>
        /// Gets or sets if the ENTER key shoul move the Focus to next item.
        /// </summary>
        public bool MoveFocusOnEnterKey
        { get { return _moveFocusOnEnterKey; } set { SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value); } }

        /// <summary>
        /// Sets the value of the close window determinator.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }

            set
            {
                SetProperty(() => _dialogResult == value,
                            () => _dialogResult = value);
            }
        }

        /// <summary>
        /// Sets the string of the old user name.
        /// </summary>
        public string OldUserName
        {
            get
            {
                return _instrumentConfiguraton.UserName;
            }

            // Writes directly into the shared configuration's user name.
            set
            {
                SetProperty(() => _instrumentConfiguraton.UserName == value,
                            () => _instrumentConfiguraton.UserName = value);
            }
        }

        /// <summary>
        /// Sets the string of the new user name.
        /// </summary>
        public string NewUserName
        {
            get
            {
                return _newUserName;
            }

            set
            {
                SetProperty(() => _newUserName == value,
                            () => _newUserName = value);
                // Re-evaluated on every assignment, even when the value did not change.
                EnableOkButton();
            }
        }

        /// <summary>
        /// Sets the state of the OK button.
        /// </summary>
        public bool IsEnabled_OkButton
        {
            // A plain auto-property, so EnableOkButton raises its change notification by hand.
            get;
            set;
        }

        /// <summary>
        /// Gets the max user name length.
        /// </summary>
        public int MaxUserNameLength
        {
            get;
            private set;
        }

        #endregion
        #region Private members
        private void buttonOk(object parameter)
        {
            // Resetting to null first means the later assignment of true counts as a change for
            // SetProperty's equality check, even if the result was already true.
            DialogResult = null;
            updateCredentials();
            // Set to true even when the update failed or was skipped.
            DialogResult = true;
        }

        private void buttonCancel(object parameter)
        {
            DialogResult = false;
        }

        private void updateCredentials()
        {
            // With the connection disabled, nothing is sent and neither the configuration nor the
            // connection credentials change.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                // Builds _newCredentials from the current new user name and new password before
                // the first attempt.
                CreateCredentials();
                bool tryAgain = true;

                // Retries the same request for as long as Messages.Show returns true after a
                // failure.
                while (tryAgain)
                {
                    // Set again on every pass because showing a message may happen between
                    // attempts. The finally block restores the default cursor.
                    Mouse.OverrideCursor = Cursors.Wait;

                    ConnectionCommandResult commandResult = _connection.SendCommandSync("update_credentials",
                                                                                        ENUM_HttpMethod.PUT,
                                                                                        _newCredentials,
                                                                                        AppGlobalSettings.AppRegistryEntries.ConnectionTimeOut,
                                                                                        ENUM_ContentType.URLENCODED);

                    if (commandResult.Success == true)
                    {
                        tryAgain = false;

                        // Local state changes only after the device reports success, so a failed
                        // or cancelled update leaves the old user name and credentials in place.
                        _instrumentConfiguraton.UserName = NewUserName;
                        _connection.Credentials = _newCredentials;
                    }
                    else
                    {
                        // The error body is deserialized as ErrorMessage. If it is not valid JSON,
                        // the exception leaves the loop and is reported by the catch below.
                        tryAgain = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(commandResult.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
                                                 "WCAP_UpdateCredentials", true, commandResult.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception exception)
            {
                Messages.Show(exception, "WCAP_UpdateCredentials");
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void oldSecurePassword(SecureString securePassword)
        {
            // Entries shorter or longer than the allowed range are ignored completely: neither the
            // flag nor the OK button state is updated.
            if (securePassword.Length >= GlobalConst.MIN_PASSWORD_LENGTH && securePassword.Length <= GlobalConst.MAX_PASSWORD_LENGTH)
            {
                // Builds the same encoding the connection stores. For example, user "ab" with
                // password "xy" gives "ab:xy", which encodes to "YWI6eHk=". That string is then
                // compared with _connection.Credentials.
                string tmpCredentials = OldUserName + ":" + new NetworkCredential("", securePassword).Password;
                byte[] byteCredentials = Encoding.UTF8.GetBytes(tmpCredentials);

                if (!Convert.ToBase64String(byteCredentials).Equals(_connection.Credentials))
                {
                    _isOldPasswordCorrect = false;
                }
                else
                {
                    _isOldPasswordCorrect = true;
                }

                EnableOkButton();

                // Overwrites the encoded bytes once the comparison is done.
                for (int i = 0; i < byteCredentials.Length; i++)
                {
                    byteCredentials[i] = 0;
                }
            }
        }

        private void securePassword(SecureString securePassword)
        {
            // Only the reference is kept. The plain-text form is produced on demand in
            // CreateCredentials and ValidateNewPasswords.
            _newPassword = securePassword;
            EnableOkButton();
        }

        private void CreateCredentials()
        {
            string tmpCredentials = _newUserName + ":" + new NetworkCredential("", _newPassword).Password;
            byte[] byteCredentials = Encoding.UTF8.GetBytes(tmpCredentials);
            // Overwrites the value taken from the connection in the constructor. The connection
            // keeps its old credentials until the update succeeds.
            _newCredentials = Convert.ToBase64String(byteCredentials);

            for (int i = 0; i < byteCredentials.Length; i++)
            {
                byteCredentials[i] = 0;
            }
        }

        #region Validation
        private void securePasswordVerify(SecureString securePasswordVerify)
        {
            _verifyPassword = securePasswordVerify;
            EnableOkButton();
        }

        private bool IsUserNameValid()
        {
            if (String.IsNullOrEmpty(_newUserName))
            {
                return false;
            }

            // A null or empty name is rejected before the regex check.
            return Regex.IsMatch(_newUserName, GlobalConst.USER_NAME_PATERN);
        }

        private bool ValidateNewPasswords()
        {
            // Stays false until the new password box has reported at least once.
            if (_newPassword == null)
            {
                return false;
            }

            string newTmpPassword = new NetworkCredential("", _newPassword).Password;
            string verifyTmpPassword = new NetworkCredential("", _verifyPassword).Password;

            // Both checks must pass: the new password must match the pattern, and the verification
            // entry must be identical to it.
            return Regex.IsMatch(newTmpPassword, GlobalConst.PASSWORD_PATERN) &&
                   newTmpPassword.Equals(verifyTmpPassword);
        }

        private void EnableOkButton()
        {
            // All three conditions are needed. Changing any one input re-checks all of them.
            if (ValidateNewPasswords() && IsUserNameValid() && _isOldPasswordCorrect)
            {
                IsEnabled_OkButton = true;
            }
            else
            {
                IsEnabled_OkButton = false;
            }

            RaisePropertyChanged("IsEnabled_OkButton");
        }
        #endregion
        #endregion //Private members
    }
}
