/*
 * Collects a user name and a new password typed twice, then posts them as one Base64 credential to
 * the device's "/setup/credentials" endpoint. The two password boxes return their SecureString
 * through callbacks handed to two ViewModelPassword instances. Those callbacks and the UserName
 * setter re-run the same checks and raise IsEnabled_OkButton. DialogResult drives the view: false
 * on cancel, true only after a successful post, and null otherwise.
 */
using System.Security;
using System.Text.RegularExpressions;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;
using System.Net;
using System;
using System.Windows.Input;
using System.Text.Json;
using System.Text;

namespace Selmetra.PQSetup.ViewModels
{
    internal class ViewModelInitializeCredentials: ExtendedINotifyPropertyChanged
    {
        public ViewModelInitializeCredentials ViewModelInitializeCredentialsDataContext { get; set; }

        public ViewModelPassword ViewModelPasswordNew { get; set; }
        public ViewModelPassword ViewModelPasswordVerify { get; set; }
        public RelayCommand ButtonOK_Command { get; set; }
        public RelayCommand ButtonCancel_Command { get; set; }

        private Connection _connection;

        private bool? _dialogResult;
        private string _userName;
        /// <summary>
        /// Kept as SecureString and turned into plain strings only inside the validation and
        /// credential-building methods.
        /// </summary>
        private SecureString _newPassword;
        private SecureString _verifyPassword;
        private bool _moveFocusOnEnterKey;

        
        public ViewModelInitializeCredentials(ref Connection connection)
        {
            _connection = connection;
            // Fixed from GlobalConst. It has a private setter and is not set anywhere else.
            MaxUserNameLength = GlobalConst.MAX_USERNAME_LENGTH;

            ButtonOK_Command = new RelayCommand(buttonOk);
            ButtonCancel_Command = new RelayCommand(buttonCancel);

            IsEnabled_OkButton = false;

            ViewModelInitializeCredentialsDataContext = this; //set this so we do not bind to the mainpage but this dialog

            ViewModelPasswordNew = new ViewModelPassword(securePasswordNew);
            ViewModelPasswordVerify = new ViewModelPassword(securePasswordVerify);

            MoveFocusOnEnterKey = true;

        }

        public bool MoveFocusOnEnterKey
        {
            get { return _moveFocusOnEnterKey; }
            set
            {
                SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value);
            }
        }

        public int MaxUserNameLength { get; private set; }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                SetProperty(() => _dialogResult == value, () => _dialogResult = value);
            }
        }

        /// <summary>
        /// A plain auto-property, so each place that changes it raises the change notification by
        /// name afterwards.
        /// </summary>
        public bool IsEnabled_OkButton { get; set; }

        public string UserName
        {
            get { return _userName; }
            set
            {
                SetProperty(() => _userName == value, () => _userName = value);

                // Both checks run again here, so entering a valid name enables OK when the
                // passwords already agree, and clearing the name disables it.
                if(IsUserNameValid() == true && ValidateNewPasswords() == true)
                {
                    IsEnabled_OkButton = true;
                }
                else
                {
                    IsEnabled_OkButton = false;
                }
                RaisePropertyChanged("IsEnabled_OkButton");
            }
        }


        private void buttonOk(object? parameter)
        {
            // Reset before each attempt. A failed or abandoned post leaves it null; only success
            // sets true.
            DialogResult = null;
            if (changePasswd())
            {
                DialogResult = true;
            }
        }

        private void buttonCancel(object? parameter)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Returns false without any network call when connections are disabled. Otherwise it posts
        /// synchronously, using the network-configuration timeout. Each failure shows the device
        /// error with a retry option, and the user's answer decides whether the loop posts again.
        /// There is no limit on attempts. The finally block resets the cursor that each pass sets.
        /// </summary>
        private bool changePasswd()
        {
            bool result = false;

            if(AppGlobalSettings.DisabledConnection == true)
            {
                return result;
            }

            try
            {
                var changePassword = new SetupCredentials();
                // The credential string is Base64 of "user:password", built by createCredential.
                changePassword.credentials = createCredential();
                string jsonchangePassword = JsonSerializer.Serialize(changePassword);

                bool repeat = true;
                while(repeat == true)
                {
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    ConnectionCommandResult resultCommand = _connection.SendPureCommandSync("/setup/credentials", ENUM_HttpMethod.POST, jsonchangePassword, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutNetConfig, ENUM_ContentType.JSON);
                    if (resultCommand.Success == true)
                    {
                        repeat = false;
                        // Setting the string to null only drops the reference; the string's
                        // contents in memory are not overwritten.
                        jsonchangePassword = null;
                        result = true;
                    }
                    else
                    {
                        // If the error body is not valid JSON, Deserialize throws and the catch
                        // block reports the exception instead.
                        var errorObj = JsonSerializer.Deserialize<ErrorMessage>(resultCommand.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options)!;
                        repeat = Messages.Show(errorObj, "WCAP_InitializeCredentials", true, resultCommand.FormatedJsonReturnedContent);
                        result = false;
                        if (repeat == false)
                        {
                            jsonchangePassword = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_InitializeCredentials");
                result = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            return result;
        }

        private void securePasswordNew(SecureString securePasswordNew)
        {

            _newPassword = securePasswordNew;

            if (ValidateNewPasswords() == true && IsUserNameValid() == true)
            {
                IsEnabled_OkButton = true;
            }
            else
            {
                IsEnabled_OkButton = false;
            }
            RaisePropertyChanged("IsEnabled_OkButton");
        }

        private void securePasswordVerify(SecureString securePasswordVerify)
        {
            _verifyPassword = securePasswordVerify;

            if (ValidateNewPasswords() == true && IsUserNameValid() == true)
            {
                IsEnabled_OkButton = true;
            }
            else
            {
                IsEnabled_OkButton = false;
            }
            RaisePropertyChanged("IsEnabled_OkButton");
        }

        /// <summary>
        /// Requires a new password that matches PASSWORD_PATERN and equals the verify entry
        /// exactly. For example, "abc" against "abd" fails even if "abc" fits the pattern. Before
        /// the first password callback, it returns false.
        /// </summary>
        private bool ValidateNewPasswords()
        {
            if (_newPassword == null)
            {
                return false;
            }

            var matchNewPassword = Regex.IsMatch(new NetworkCredential(string.Empty, _newPassword).Password, GlobalConst.PASSWORD_PATERN);

            bool matchVerifyPassword = new NetworkCredential(string.Empty, _newPassword).Password.Equals(new NetworkCredential(string.Empty, _verifyPassword).Password);

            return matchNewPassword && matchVerifyPassword;
        }

        private bool IsUserNameValid()
        {
            // An empty or null name fails before the pattern is tried.
            if (string.IsNullOrEmpty(_userName))
            {
                return false;
            }

            if (Regex.IsMatch(_userName, GlobalConst.USER_NAME_PATERN) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// User "op" with password "pw" gives "op:pw", then UTF-8 bytes, then "b3A6cHc=". If either
        /// value is null, it returns an empty string.
        /// </summary>
        private string createCredential()
        {
            string credential = string.Empty;
            if (_userName != null && _newPassword != null)
            {
                var plainTextBytes = Encoding.UTF8.GetBytes(_userName + ":" + new NetworkCredential(string.Empty, _newPassword).Password);
                credential = Convert.ToBase64String(plainTextBytes);
                //Clear array with byte informations
                for (int i = 0; i < plainTextBytes.Length; i++)
                {
                    // Zeroes only the UTF-8 byte array once the Base64 text has been built from
                    // it.
                    plainTextBytes[i] = 0;
                }
            }
            return credential;
        }


    }
}
