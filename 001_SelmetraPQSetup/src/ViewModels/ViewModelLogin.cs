/*
 * Runs the login dialog against a device. It keeps the shared DeviceInfo's Base64 "user:password"
 * credentials in step with the user name field and the password box. On Login, it checks those
 * credentials by asking the device for its name over HTTP or HTTPS and comparing the answer with
 * DeviceInfo.Name. A match sets IsPasswdValid and makes DialogResult true. On a wrong-credentials
 * error it retries once with credentials rebuilt from the current user name; if that works, it
 * writes the device's default credentials back to the device. Failures show a message whose answer
 * can repeat the attempt.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    #region --- MVVM Class ------------------  ------------------   ------------------
    //**** MVVM Class

    /// <summary>
    /// This class implements the code behind LogIn
    /// </summary>
    internal class ViewModelLogIn : ExtendedINotifyPropertyChanged
    {
        #region MVVM WPF Control bindings

        /// <summary>
        /// The constructor sets this to the view model itself, so the view can bind to it through
        /// this property.
        /// </summary>
        public ViewModelLogIn ViewModelLogInDataContext { get; set; }
        /// <summary>
        /// Built with SecurePassword as a delegate. Each password it passes in is turned into
        /// credentials, and the password is then disposed.
        /// </summary>
        public ViewModelPassword ViewModelPasswordDataContext { get; set; }
        public RelayCommand ButtonLogIn_Command { get; set; }
        public RelayCommand ButtonCancel_Command { get; set; }
        #endregion

        #region --- properties connected with MVVM bindings ---

        /// <summary>
        /// SetProperty receives an equality test, the assignment and the property name. The
        /// constructor sets this to true.
        /// </summary>
        public bool MoveFocusOnEnterKey
        {
            get { return _moveFocusOnEnterKey; }

            set
            {
                SetProperty(() => _moveFocusOnEnterKey == value,

                () =>
                {
                    _moveFocusOnEnterKey = value;

                }, "MoveFocusOnEnterKey");
            }
        }

        public string UserName
        {
            get { return _userName; }

            set
            {
                // Only a real change rebuilds the credentials and raises UserName.
                if (_userName != value)
                {
                    // Credentials must decode to text containing ':', or [1] throws. Split(':', 2)
                    // keeps everything after the first colon as the password. For example,
                    // "user:pa:ss" with the new name "op" becomes "op:pa:ss" before it is
                    // Base64-encoded again.
                    _userName = value;
                    //rebuild the credentials with the new user name and the current password
                    byte[] dataByte = Encoding.UTF8.GetBytes(_userName + ":" + Encoding.UTF8.GetString(Convert.FromBase64String(_deviceInfo.Credentials)).Split(':', 2)[1]);
                    _deviceInfo.Credentials = Convert.ToBase64String(dataByte);
                    RaisePropertyChanged("UserName");
                }
            }
        }
        #endregion

        #region --- VM to V communication ---

        /// <summary>
        /// Null while a login attempt runs, true after the device name matches, false on a mismatch
        /// or Cancel. Nullable.Equals lets null compare correctly.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }

            set
            {
                SetProperty(() => Nullable.Equals(_dialogResult, value),

                () =>
                {
                    _dialogResult = value;

                }, "DialogResult");
            }
        }
        #endregion

        #region --- constructor ---

        /// <summary>
        /// A marker that GetHttpClientResponse returns instead of the body after a successful PUT.
        /// UpdateCredentials compares the response against it.
        /// </summary>
        private const string _returnCode = "HttpStatusCode.OK";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceInfo"></param>
        public ViewModelLogIn(ref DeviceInfo deviceInfo)
        {
            // Credentials are reset to the defaults each time the dialog is built, so later edits
            // to the name and password start from the defaults.
            _deviceInfo = deviceInfo;
            _deviceInfo.Credentials = _deviceInfo.DefaultCredentials;
            // Starts true so Login with an untouched password box goes ahead with the default
            // credentials. SecurePassword sets it to false, then back to true only if
            // createCredential succeeds.
            _isPasswdLengthCorrect = true;

            ButtonLogIn_Command = new RelayCommand(ButtonLogIn);
            ButtonCancel_Command = new RelayCommand(ButtonCancel);

            ViewModelLogInDataContext = this;

            //Setup password and status box controls
            ViewModelPasswordDataContext = new ViewModelPassword(SecurePassword);
            MoveFocusOnEnterKey = true;

         }
        #endregion --- constructor ---

        #region --- private ---

        /// <summary>
        /// Function called when the button "Login" is clicked.
        /// </summary>
        /// <param name="parameter"></param>
        private void ButtonLogIn(object parameter)
        {
            // Resetting to null first means a later true or false always counts as a change, even
            // when the previous attempt ended the same way.
            DialogResult = null;
            // False only when the last createCredential threw because the user name or the
            // password was null.
            if (_isPasswdLengthCorrect)
            {
                string httpPath;
                if (AppGlobalSettings.UseSecureConnection)
                    httpPath = GlobalConst.HttpsProtocol;
                else
                    httpPath = GlobalConst.HttpProtocol;

                // The path is the protocol prefix, then the host, then "/logger/", then the first
                // configured protocol version. For a host "dev1" and version "v1" that gives
                // <prefix>dev1/logger/v1.
                string baseURI = httpPath + _deviceInfo.HostName + "/logger/" + AppGlobalSettings.ProtocolVersions[0].ProtocolVersion;
                bool repeatAgain = true;
                // Repeats while Messages.Show, called with true, returns true; that return value
                // is used as the retry decision.
                while (repeatAgain)
                {
                    try
                    {
                        // Returns normally once a result has been shown and DialogResult set. It
                        // throws on 401, or when a non-OK response carries a body.
                        SendLogInCredentials(_deviceInfo.Credentials, baseURI);
                        repeatAgain = false;
                    }
                    catch (Exception ex)
                    {
                        //scope down to the cause.
                        while (ex.InnerException != null)
                            ex = ex.InnerException;

                        // Relies on the innermost exception's message containing the key that
                        // GetHttpClientResponse throws for 401.
                        if (ex.Message.Contains("ERR_WrongUserNameOrPasswd"))
                        {
                            //Setup PQ 3.12 can change the credentials without keeping the old name
                            //So try to connect with old credentials -> Scenario is device in V3.10 or V3.12
                            if (!_deviceInfo.IsCredentialsDefaultCredentials)
                            {
                                // Only reached when the current credentials differ from the
                                // defaults. The rebuilt pair takes the current _userName and the
                                // password from the stored credentials.
                                byte[] dataByte2 = Encoding.ASCII.GetBytes(_userName + ":" + Encoding.UTF8.GetString(Convert.FromBase64String(_deviceInfo.Credentials)).Split(':', 2)[1]);
                                try
                                {
                                    string newCredentials = Convert.ToBase64String(dataByte2);
                                    //try to connect to device, if it works in this context it will reset old username and password
                                    SendLogInCredentials(newCredentials, baseURI);
                                    // Success here ends the loop unless the user asks to retry in
                                    // the branch below.
                                    repeatAgain = false;
                                    //if connection is success then tries to confirm the validity
                                    if (_deviceInfo.IsPasswdValid)
                                    {
                                        Messages.Show("INFO_FoundOldCredentials", "WCAP_Login");
                                        // Argument order matters. The defaults are the credentials
                                        // written to the device, and the rebuilt pair
                                        // authenticates the request.
                                        UpdateCredentials(_deviceInfo.DefaultCredentials, newCredentials, baseURI);
                                    }
                                    else
                                        repeatAgain = Messages.Show(ex, "WCAP_Login", true);
                                }
                                catch (Exception ex2)
                                {
                                    //scope down to the cause.
                                    while (ex2.InnerException != null)
                                        ex2 = ex2.InnerException;

                                    if (ex2.Message.Contains("ERR_WrongUserNameOrPasswd"))
                                        repeatAgain = Messages.Show(ex2, "WCAP_Login", true);
                                    else
                                        repeatAgain = Messages.Show(ex2, "WCAP_Login", true);
                                }
                            }
                            else
                                repeatAgain = Messages.Show(ex, "WCAP_Login", true);
                        }
                        else
                            repeatAgain = Messages.Show(ex, "WCAP_Login", true);
                    }
                }
            }
            else
                Messages.Show("ERR_PasswdTooShort", "WCAP_Login");
        }

        /// <summary>
        /// This function will test the accessibility to the device wjtout going thrue the login view
        /// </summary>
        /// <param name="baseURI"></param>
        /// <returns></returns>
        private bool SendLogInCredentials(string credentials, string baseURI)
        {
            // The request runs on the thread pool while this thread blocks. Task.Result rethrows a
            // failure wrapped in an AggregateException, which is why callers walk InnerException
            // to the cause.
            Task<string> task = Task.Run(() => GetHttpClientResponse(credentials, baseURI + "/device/name"));
            _ = task.Wait(AppGlobalSettings.AppRegistryEntries.ConnectionTimeOut);

            string response = task.Result;

            // A null or empty response is accepted only if the stored name ends with '*'. For
            // example, a 404 with an empty body yields null, and with Name "Meter*" the login
            // still succeeds with an info message.
            if (String.IsNullOrEmpty(response) && _deviceInfo.Name.EndsWith("*"))
            {
                _deviceInfo.IsPasswdValid = true;
                DialogResult = true;
                Messages.ShowInfo(LocalizationProvider.GetString("INFO_DeviceNameIsEmpty"), "WCAP_Login");
            }
            else if (!String.IsNullOrEmpty(response) && response.Equals(_deviceInfo.Name))
            {
                _deviceInfo.IsPasswdValid = true;
                DialogResult = true;
            }
            else
            {
                Messages.Show("ERR_IdentifyDeviceNameProblem", "WCAP_Login");
                DialogResult = false;
            }
            // Callers ignore this value; the outcome is carried by DialogResult and IsPasswdValid.
            return false;
        }

        // Create an HttpClient instance 
        public async Task<string> GetHttpClientResponse(string credentials, string requestedURI, HttpContent encodedMsgContent = null)
        {
            // Each call creates its own handler and client. Certificate checks go through
            // ValidateServerCertificate, and the allowed TLS protocols come from the app settings.
            HttpClientHandler handler = new()
            {
                ServerCertificateCustomValidationCallback = ValidateServerCertificate,
                SslProtocols = AppGlobalSettings.AllowedSecureProtocols,
            };

            HttpClient client = new(handler);

            // Add a user-agent default request header.
            client.DefaultRequestHeaders.Add("User-Agent", GlobalConst.UserAgent + " " + AppGlobalSettings.PqsetupVersion);
            client.DefaultRequestHeaders.ExpectContinue = true;
            // The Base64 credentials go into the Authorization header under the configured scheme.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(GlobalConst.AuthScheme, credentials);
            MediaTypeWithQualityHeaderValue contentType = new("application/json");
            client.DefaultRequestHeaders.Accept.Add(contentType);

            HttpResponseMessage response;

            // Without content the call is a GET; with content it is a PUT.
            if (encodedMsgContent == null)
                response = await client.GetAsync(requestedURI);
            else
                response = await client.PutAsync(requestedURI, encodedMsgContent);

            // The body is read before the status is checked, so it can be returned or used as an
            // exception message.
            string resposeBodyAsync = await response.Content.ReadAsStringAsync();
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // For a PUT, the body is replaced by the marker that UpdateCredentials tests for.
                if (encodedMsgContent != null)
                    resposeBodyAsync = _returnCode;
                return resposeBodyAsync;
            }
            // This key is what ButtonLogIn looks for to decide whether to try the rebuilt
            // credentials.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new PQSetupException("ERR_WrongUserNameOrPasswd",true);
            // For any other status, an empty body gives null and a non-empty body becomes the
            // exception message. UpdateCredentials parses that message as ErrorMessage JSON.
            if (String.IsNullOrEmpty(resposeBodyAsync))
                return null;
            else
                throw new Exception(resposeBodyAsync);
        }

        /// <summary>
        /// This function will update the credentials on device and also display the information
        /// </summary>
        /// <param name="newCredentials"></param>
        /// <param name="oldCredentials"></param>
        /// <param name="baseURI"></param>
        private void UpdateCredentials(string newCredentials, string oldCredentials, string baseURI)
        {
            try
            {
                // change the cursor type
                Mouse.OverrideCursor = Cursors.Wait;
                // try to write updated credentials on device, it works also rewriting new credentials
                Messages.Log(ENUM_Log.info, DateTime.Now.ToString("o") + "\tViewModelLogin.cs\tUpdateWrongOldCredentials\t0\tApplication\tOnLogin\tINF\t\t\t");
                // The body is the Base64 credential string, sent as form-urlencoded content.
                StringContent encodedMsgContent = new(newCredentials, Encoding.UTF8, "application/x-www-form-urlencoded");
                Task<string> task = Task.Run(() => GetHttpClientResponse(oldCredentials, baseURI + "/update_credentials", encodedMsgContent));
                _ = task.Wait(AppGlobalSettings.AppRegistryEntries.ConnectionTimeOut);

                string response = task.Result;
                // On success the defaults are stored locally, so later requests use the
                // credentials now on the device. Otherwise the credentials that authenticated are
                // kept.
                if (_returnCode.Equals(response))
                    _deviceInfo.Credentials = _deviceInfo.DefaultCredentials;
                else
                {
                    Messages.ShowInfo(LocalizationProvider.GetString("ERR_ChangeCredentialsToDefault") + " (" + response + ")", "WCAP_Login");
                    _deviceInfo.Credentials = oldCredentials;
                }
            }
            catch (Exception ex)
            {
                // Any failure keeps the credentials that were used to authenticate the PUT.
                _deviceInfo.Credentials = oldCredentials;
                //scope down to the cause.
                while (ex.InnerException != null)
                    ex = ex.InnerException;

                Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(ex.Message, JsonDeserializeOptions.Options), "WCAP_Login");
            }
            finally
            {
                // restores the cursor type
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// This is a call back function for the callback http message handler
        /// Needs to be commented when tested for debugging with trace enalbed.
        /// need to understand why https trace message trigger the validate erver certificate
        /// from http client handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        private bool ValidateServerCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return Validate.ServerCertificate(sender, cert, chain, sslPolicyErrors, false);
        }

        /// <summary>
        /// Function called when the button "Cancel" is clicked.
        /// </summary>
        /// <param name="parameter"></param>
        private void ButtonCancel(object parameter)
        {
            DialogResult = false;
        }

        /// <summary>
        /// This function create web credentials
        /// </summary>
        /// <param name="securePassword"></param>
        private void createCredential(ref SecureString securePassword)
        {
            if (_userName != null && securePassword != null)
            {
                byte[] dataByte = Encoding.UTF8.GetBytes(_userName + ":" + new NetworkCredential(string.Empty, securePassword).Password);

                _deviceInfo.Credentials = Convert.ToBase64String(dataByte);

                // Clears the byte buffer once it has been encoded.
                for (int i = 0; i < dataByte.Length; i++)
                    dataByte[i] = 0x0;
            }
            else
            {
                // SecurePassword lets this propagate after disposing the password, which leaves
                // _isPasswdLengthCorrect false.
                throw new WebException("(401) Unauthorized.", WebExceptionStatus.ProtocolError);
            }
        }

        /// <summary>
        /// This function is app reference for the password entered into passwordbox
        /// </summary>
        /// <param name="securePassword"></param>
        private void SecurePassword(SecureString securePassword)
        {
            // Cleared first, so a throw from createCredential makes Login show ERR_PasswdTooShort
            // instead of connecting.
            _isPasswdLengthCorrect = false;
            try
            {
                createCredential(ref securePassword);
                _isPasswdLengthCorrect = true;
            }
            finally
            {
                // The SecureString it receives is disposed in every case, so the caller must not
                // reuse it.
                securePassword.Dispose();
            }
        }
       #endregion --- private ---

        #region --- private variables ---

        private DeviceInfo _deviceInfo;
        /// <summary>
        /// Starts empty rather than null, so createCredential accepts a password typed before any
        /// user name.
        /// </summary>
        private string _userName = "";

        private bool? _dialogResult;
        private bool _isPasswdLengthCorrect;
        private bool _moveFocusOnEnterKey;

        #endregion
    }
    #endregion
}
