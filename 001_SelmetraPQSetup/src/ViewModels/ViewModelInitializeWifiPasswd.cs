/*
 * Sets the device's Wi-Fi hotspot passphrase. Two password boxes pass SecureStrings back through
 * ViewModelPassword callbacks. OK is enabled only while the new passphrase matches
 * WIFI_PASSPHRASE_PATERN and equals the verify entry. OK posts the passphrase as JSON to
 * "/setup/wifi/ap-hotspot/passphrase" in a retry loop. DialogResult is false on cancel, true after
 * a successful post, and null otherwise.
 */
using System;
using System.Net;
using System.Security;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    internal class ViewModelInitializeWifiPasswd : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Points at this same instance so the dialog's bindings can target it explicitly.
        /// </summary>
        public ViewModelInitializeWifiPasswd ViewModelInitializeWifiPasswdDataContext { get; set; }

        public ViewModelPassword ViewModelPasswordNewDataContext { get; set; }
        public ViewModelPassword ViewModelPasswordVerifyDataContext { get; set; }
        public RelayCommand ButtonOK_Command { get; set; }
        public RelayCommand ButtonCancel_Command { get; set; }

        private Connection _connection;

        private bool? _dialogResult;

        /// <summary>
        /// Filled only by the password-box callbacks and converted to plain text only for
        /// validation and the request body.
        /// </summary>
        private SecureString _newPassword;
        private SecureString _verifyPassword;
        private bool _moveFocusOnEnterKey;


        public ViewModelInitializeWifiPasswd(ref Connection connection)
        {
            _connection = connection;

            ButtonOK_Command = new RelayCommand(buttonOk);
            ButtonCancel_Command = new RelayCommand(buttonCancel);

            IsEnabled_OkButton = false;

            ViewModelInitializeWifiPasswdDataContext = this; //set this so we do not bind to the mainpage but this dialog

            ViewModelPasswordNewDataContext = new ViewModelPassword(securePasswordNew);
            ViewModelPasswordVerifyDataContext = new ViewModelPassword(securePasswordVerify);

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

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                SetProperty(() => _dialogResult == value, () => _dialogResult = value);
            }
        }

        /// <summary>
        /// A plain auto-property; the callbacks raise its change notification by name after setting
        /// it.
        /// </summary>
        public bool IsEnabled_OkButton { get; set; }

        private void buttonOk(object? parameter)
        {
            // Reset before each attempt; only a successful post sets it to true, so failures leave
            // it null.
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
        /// Returns false at once when connections are disabled. result becomes true only on a
        /// successful response; error replies and exceptions leave it false. The cursor is reset in
        /// finally even when the post throws.
        /// </summary>
        private bool changePasswd()
        {
            bool result = false;

            if (AppGlobalSettings.DisabledConnection == true)
            {
                return result;
            }

            try
            {
                var setupWifiPassword = new SetupWifiPassword();
                // The passphrase goes into the request object as a plain string, taken from the
                // SecureString at the moment OK is pressed.
                setupWifiPassword.passphrase = new NetworkCredential(string.Empty, _newPassword).Password;            
                string jsonSetupWifiPassword = JsonSerializer.Serialize(setupWifiPassword);

                bool repeat = true;
                // Each failed post shows the device error with a retry option. The user's answer
                // decides whether the same JSON is posted again; there is no limit on attempts.
                while (repeat == true)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ConnectionCommandResult resultCommand = _connection.SendPureCommandSync("/setup/wifi/ap-hotspot/passphrase", ENUM_HttpMethod.POST, jsonSetupWifiPassword, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutNetConfig, ENUM_ContentType.JSON);
                    if (resultCommand.Success == true)
                    {
                        repeat = false;
                        // Setting the JSON string to null only drops the reference; its contents
                        // in memory are unchanged.
                        jsonSetupWifiPassword = null;
                        result = true;
                    }
                    else
                    {
                        // If the error body is not valid JSON, Deserialize throws and the catch
                        // block reports the exception instead.
                        var errorObj = JsonSerializer.Deserialize<ErrorMessage>(resultCommand.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options)!;
                        repeat = Messages.Show(errorObj, "WCAP_InitializeWifiPassword", true, resultCommand.FormatedJsonReturnedContent);
                        if (repeat == false)
                        {
                            jsonSetupWifiPassword = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Messages.Show(e, "WCAP_InitializeWifiPassword");
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            return result;
        }

        private void securePasswordNew(SecureString securePasswordNew)
        {

            // Unlike the credential dialog, there is no user name, so only the passphrase checks
            // decide whether OK is enabled.
            _newPassword = securePasswordNew;

            if (ValidateNewPasswords() == true)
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
            // Changing only the verify entry can also enable OK, once it matches a new passphrase
            // that already fits the pattern.
            _verifyPassword = securePasswordVerify;

            if (ValidateNewPasswords() == true)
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
        /// Returns false until a new passphrase has been reported. Otherwise it needs a
        /// WIFI_PASSPHRASE_PATERN match and an exact, case-sensitive match with the verify entry.
        /// </summary>
        private bool ValidateNewPasswords()
        {
            if (_newPassword == null)
            {
                return false;
            }

            var matchNewPassword = Regex.IsMatch(new NetworkCredential(string.Empty, _newPassword).Password, GlobalConst.WIFI_PASSPHRASE_PATERN);

            bool matchVerifyPassword = new NetworkCredential(string.Empty, _newPassword).Password.Equals(new NetworkCredential(string.Empty, _verifyPassword).Password);

            return matchNewPassword && matchVerifyPassword;
        }
    }
}
