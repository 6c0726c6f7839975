/*
 * Sends HTTP requests to a device at the configured host and turns each reply into a
 * ConnectionCommandResult holding the status, the reason and either the body text or the path of a
 * downloaded file. Asynchronous calls share one static HttpClient. The synchronous and upload
 * calls each build their own client with a caller-supplied timeout. Most URIs are built as
 * protocol prefix + host + "/logger/" + protocol version + command, while SendPureCommandSync and
 * the device and licence calls skip the logger and version part. Failed replies go through
 * updateHttpErrorCode, which rewrites the body into an error_code JSON. Thrown errors go through
 * processExceptions, which counts consecutive timeouts and, at the registry threshold, disables
 * the connection globally and asks the user whether to continue.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using Selmetra.PQSetup.Helpers;
using static Selmetra.PQSetup.Helpers.AppGlobalSettings;

namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// This class controls whole communication with the Device and provides all public communication functions. 
    /// </summary>
    public partial class Connection
    {
        #region private constants

        /// <summary>
        /// PQSetup Device Command Base Prefix
        /// </summary>
        private const string _baseCommandPrefix = "logger";

        #endregion

        #region private fields

        /// <summary>
        /// Shared by every Connection because it is static: the first instance that calls
        /// initializeHttpClient creates it with its own timeout, credentials and certificate
        /// callback, and later instances reuse that client and only change its default
        /// Authorization header.
        /// </summary>
        private static HttpClient _httpClient;

        /// <summary>
        /// Built from _credentials only when they are longer than five characters; it stays null
        /// otherwise and is then sent as no header, or as an empty one, depending on the call.
        /// </summary>
        private AuthenticationHeaderValue _authHeader;

        /// <summary>
        /// Raw credential string, also copied straight into the Authorization header of every newly
        /// created client, whatever its length.
        /// </summary>
        private string _credentials;

        private string _hostName;

        /// <summary>
        /// Protocol prefix plus host name, rebuilt whenever HostName changes; every request URI
        /// starts with it.
        /// </summary>
        private string _uri;

        /// <summary>
        /// Third path segment of the versioned command URIs; it stays null with the one-argument
        /// constructor, and the FCPV setter then cannot assign it.
        /// </summary>
        private string _selmetraConnectProtocolVersion;

        private string _httpProtocol;

        /// <summary>
        /// Counts failures that processExceptions treats as timeouts or lost links since the last
        /// received response; any completed request resets it to zero.
        /// </summary>
        private int _countOfTimeOuts;

        // takin time from setting from registry
        private readonly int _timeOut = AppGlobalSettings.AppRegistryEntries.ConnectionTimeOut;

        #endregion

        #region public properties

        /// <summary>
        /// Used to show certificate info to log file. 
        /// </summary>
        public bool WriteCertInfoToLog { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Creates a connection to the given host without credentials.
        /// </summary>
        public Connection(string hostName)
        {
            // not writing to log => default value
            WriteCertInfoToLog = false;

            // Must run before _uri is built, because _uri starts with _httpProtocol; the global
            // UseSecureConnection setting is read only here, at construction.
            selectHttpProtocol();

            _hostName = hostName;
            _uri = _httpProtocol + _hostName;

            // With no credentials set, the created client carries no Authorization header and
            // _authHeader stays null.
            initializeHttpClient();
        }
        
        /// <summary>
        /// Creates a connection to the given host with credentials and protocol version.
        /// </summary>
        public Connection(string hostName, string credentials, string FCPV = "4.0.0")
        {
            // not writing to log => default value
            WriteCertInfoToLog = false;

            selectHttpProtocol();

            _hostName = hostName;
            _uri = _httpProtocol + _hostName;
            // Goes through the property so the authentication header is built before
            // initializeHttpClient creates the shared client.
            Credentials = credentials;
            _selmetraConnectProtocolVersion = FCPV;

            initializeHttpClient();
        }
        #endregion

        #region public properties

        /// <summary>
        /// public property HostName has no default value, it must be initialized separately
        /// </summary>
        public string HostName
        {
            get => _hostName;
            set
            {
                // Compares against the stored host, so assigning the same value leaves _uri
                // untouched.
                if (_hostName != value)
                {
                    // A value that already begins with the current protocol prefix loses that
                    // prefix, so _uri never carries it twice; a value with the other prefix is
                    // kept whole.
                    if (value.IndexOf(_httpProtocol, StringComparison.Ordinal) == 0)
                    {
                        _hostName = value[_httpProtocol.Length..];
                    }
                    else
                    {
                        _hostName = value;
                    }

                    _uri = _httpProtocol + _hostName;
                }
            }
        }

        /// <summary>
        /// protocol version used in command paths; changed only when it was already set
        /// </summary>
        public string FCPV
        {
            get => _selmetraConnectProtocolVersion;
            set
            {
                // A null version is never replaced, so only instances built with the credentials
                // constructor can switch versions.
                if ((_selmetraConnectProtocolVersion != null) && (_selmetraConnectProtocolVersion != value))
                {
                    _selmetraConnectProtocolVersion = value;
                }
            }
        }

        /// <summary>
        /// Credentials represent authentication methods and attributes (security strings, keys) necessary to access PQSetup device functions.
        /// Prior to every request these credentials are constructed into header that stores credentials authetication string.  
        /// </summary>
        public string Credentials
        {
            get => _credentials;
            set
            {
                if (_credentials != value)
                {
                    _credentials = value;
                    // Assigning credentials of five characters or fewer leaves the previously
                    // built header in place, for example the initial null.
                    constructAuthenticationHeader();
                }
            }
        }

        /// <summary>
        /// value is read from the registry settings as private readonly 
        /// </summary>
        public int TimeOut
        {
            get => _timeOut;
        }

        #endregion

        #region internal functions

        /// <summary>
        /// Calls GET on the bare /device path without the logger/version prefix. The authorize flag
        /// decides whether the shared client sends the stored header or none. The timeout counter
        /// is neither raised nor reset here.
        /// </summary>
        internal async Task<ConnectionCommandResult> SendDeviceCommand(
            bool authorize = false,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0
        )
        {
            initializeHttpClient();

            var output = new ConnectionCommandResult();
            try
            {
                // The default header is shared state on the static client, so it is set or cleared
                // on every call; a later SendOpenSourceLicensesCommand sends whatever value was
                // left here.
                if (authorize && _authHeader != null)
                {
                    _httpClient.DefaultRequestHeaders.Authorization = _authHeader;
                }
                else
                {
                    _httpClient.DefaultRequestHeaders.Authorization = null;
                }

                // Drops the first seven digits of the tick count and keeps the rest as a tag that
                // appears in both the GET and RES log lines, so the two can be paired; for ticks
                // 638400000012345678 the tag is 00012345678.
                var performance = DateTime.Now.Ticks.ToString()[7..];
                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "SendDeviceCommand\t" +
                    "GET\t" +
                    performance + "\t" +
                    _uri + "/device" + "\tnull");

                HttpResponseMessage response = await _httpClient.GetAsync(_uri + "/device");

                output.ReturnedContent = await response.Content.ReadAsStringAsync();

                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "SendDeviceCommand\t" +
                    "RES\t" +
                    performance + "\t" +
                    _uri + "/device" + "\t" +
                    output.ReturnedContent);

                output.StatusCode = (int)response.StatusCode;
                output.StatusPhase = response.StatusCode.ToString();
                output.ReasonPhase = response.ReasonPhrase;
                output.Success = response.IsSuccessStatusCode;

                // Runs after the raw status fields are copied, because it decides from Success and
                // StatusCode whether to rewrite ReturnedContent.
                updateHttpErrorCode(ref output);
            }
            catch (Exception ex)
            {
                // HttpClient wraps the real cause, so the loop walks to the innermost exception
                // before testing its type.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }

                // The type is matched by simple name. A cancellation whose token was not requested
                // is the client's own timeout and becomes the ERR_TimeOut exception.
                if (ex.GetType().Name.Equals("TaskCanceledException"))
                {
                    if (!((TaskCanceledException)ex).CancellationToken.IsCancellationRequested)
                    {
                        throw new PQSetupException("ERR_TimeOut", true);
                    }
                }
                // Any other failure is rethrown as a plain Exception carrying only the innermost
                // message; its type and stack are lost.
                throw new Exception(ex.Message);
            }

            return output;
        }

        /// <summary>
        /// Reads the /open_source_licenses text from the shared client. It does not touch the
        /// Authorization header, so the value left by the previous call is sent.
        /// </summary>
        internal async Task<ConnectionCommandResult> SendOpenSourceLicensesCommand(
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0
        )
        {
            initializeHttpClient();
            var output = new ConnectionCommandResult();
            try
            {
                var performance = DateTime.Now.Ticks.ToString()[7..];
                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "SendOpenSourceLicensesCommand\t" +
                    "GET\t" +
                    performance + "\t" +
                    _uri + "/open_source_licenses" + "\tnull");

                HttpResponseMessage response = await _httpClient.GetAsync(_uri + "/open_source_licenses");

                output.ReturnedContent = await response.Content.ReadAsStringAsync();

                string headerOfContent = "";

                if (output.ReturnedContent.Length > 0)
                {
                    // Only the first 22 characters or fewer are logged, together with the full
                    // length, to keep the licence text out of the log; an empty reply logs an
                    // empty prefix.
                    headerOfContent = output.ReturnedContent[..Math.Min(22, output.ReturnedContent.Length)];
                }

                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "SendOpenSourceLicensesCommand\t" +
                    "RES\t" +
                    performance + "\t" +
                    _uri + "/open_source_licenses" + "\t" +
                    headerOfContent + " ... Returned Text Length: " +
                    output.ReturnedContent.Length);

                output.StatusCode = (int)response.StatusCode;
                output.StatusPhase = response.StatusCode.ToString();
                output.ReasonPhase = response.ReasonPhrase;
                output.Success = response.IsSuccessStatusCode;

                updateHttpErrorCode(ref output);

            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }

                if (ex.GetType().Name.Equals("TaskCanceledException"))
                {
                    if (!((TaskCanceledException)ex).CancellationToken.IsCancellationRequested)
                    {
                        throw new PQSetupException("ERR_TimeOut", true);
                    }
                }
                throw new Exception(ex.Message);
            }

            return output;
        }

        /// <summary>
        /// Main asynchronous request path on the shared client. The command is expanded to
        /// _uri/logger/version/command, so with version 4.0.0 and command "status" the request goes
        /// to _uri + "/logger/4.0.0/status". Failures are turned into exceptions by
        /// processExceptions rather than into a result.
        /// </summary>
        internal async Task<ConnectionCommandResult> SendCommand(
            string command,
            ENUM_HttpMethod httpMethod,
            string msgContent,
            ENUM_ContentType contentType = ENUM_ContentType.JSON,
            bool isDownload = false,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0
            )
        {
            initializeHttpClient();
            var output = new ConnectionCommandResult();
            try
            {
                // message structure  
                command = _uri + "/" + _baseCommandPrefix + "/" + _selmetraConnectProtocolVersion + "/" + command;
                // Restores the stored header on the shared client in case SendDeviceCommand
                // cleared it; if _authHeader is null, the request goes without authorization.
                _httpClient.DefaultRequestHeaders.Authorization = _authHeader;

                HttpContent apiContent = null;

                // we need http content only while we are POSTing or PUTting
                if (httpMethod == ENUM_HttpMethod.POST || httpMethod == ENUM_HttpMethod.PUT)
                {
                    // A body is built only for POST and PUT; GET and DELETE ignore msgContent for
                    // sending, though it is still logged.
                    switch (contentType)
                    {
                        case ENUM_ContentType.JSON:
                            apiContent = new StringContent(msgContent, Encoding.UTF8, "application/json");
                            break;
                        case ENUM_ContentType.URLENCODED:
                            apiContent = new StringContent(
                                msgContent,
                                Encoding.UTF8,
                                "application/x-www-form-urlencoded");

                            break;
                        case ENUM_ContentType.TEXT:
                            apiContent = new StringContent(msgContent, Encoding.UTF8, "text/plain");
                            break;
                        case ENUM_ContentType.OCTETSTREAM:
                            // For OCTETSTREAM, msgContent is a local file path whose contents
                            // become the body, and the log shows "file..." in place of the path.
                            apiContent = new StreamContent(File.OpenRead(msgContent));
                            break;
                    }
                }

                var performance = DateTime.Now.Ticks.ToString()[7..];
                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "SendCommand\t" +
                    httpMethod + "\t" +
                    performance + "\t" +
                    command + "\t" +
                    ((contentType == ENUM_ContentType.OCTETSTREAM) ? "file..." : msgContent ?? "null"));

                // message
                HttpResponseMessage response;
                // POST and PUT pass apiContent, which stays null when contentType is NONE or has
                // no case above.
                switch (httpMethod)
                {
                    case ENUM_HttpMethod.GET:
                        response = await _httpClient.GetAsync(command);
                        break;
                    case ENUM_HttpMethod.POST:
                        response = await _httpClient.PostAsync(command, apiContent);
                        break;
                    case ENUM_HttpMethod.PUT:
                        response = await _httpClient.PutAsync(command, apiContent);
                        break;
                    case ENUM_HttpMethod.DELETE:
                        response = await _httpClient.DeleteAsync(command);
                        break;
                    default:
                        throw new Exception("Not implemented ENUM_HttpMethod!");
                }

                // For downloads, msgContent names the target folder, and the reply body is written
                // to disk whatever the status code.
                if (isDownload)
                {
                    // download file; LocalFilePath is in msgContent variable!!!
                    var serverFileName = response.Content.Headers.ContentDisposition != null
                        ? fileNameOnly(response.Content.Headers.ContentDisposition.FileName?.Trim('\"'))
                        : "";
                    // Without a usable server name, the file is named service_data_ plus a
                    // timestamp, with no extension; msgContent null combines to just that name in
                    // the current directory.
                    var tmpFileName = Path.Combine(
                        msgContent ?? "",
                        serverFileName.Length > 0
                            ? serverFileName
                            : "service_data_" + DateTime.Now.ToString("yyyyMMddThhmmss")
                    );
                    FileStream stream = new FileStream(tmpFileName, FileMode.Create, FileAccess.Write, FileShare.None);
                    await response.Content.CopyToAsync(stream);
                    stream.Flush(); stream.Close();
                    // For downloads, ReturnedContent is the local path of the written file rather
                    // than the reply body.
                    output.ReturnedContent = tmpFileName;
                }
                else
                {
                    output.ReturnedContent = await response.Content.ReadAsStringAsync();
                }

                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "SendCommand\t" +
                    "RES\t" +
                    performance + "\t" +
                    command + "\t" +
                    output.ReturnedContent);

                output.StatusCode = (int)response.StatusCode;
                output.StatusPhase = response.StatusCode.ToString();
                output.ReasonPhase = response.ReasonPhrase;
                output.Success = response.IsSuccessStatusCode;

                updateHttpErrorCode(ref output);

                // Reaching this line means a reply arrived, so the run of consecutive timeouts
                // ends, even if the status was an error.
                _countOfTimeOuts = 0;
            }
            catch (Exception ex)
            {
                // Throws the innermost exception, or an ERR_TimeOut PQSetupException wrapping it
                // when it counted as a timeout.
                throw processExceptions(ex);
            }

            return output;
        }

        internal ConnectionCommandResult SendCommandSync(
            string command,
            ENUM_HttpMethod httpMethod,
            string msgContent,
            int timeOut,
            ENUM_ContentType contentType = ENUM_ContentType.JSON,
            bool isDownload = false,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0
        )
        {
            // hide password from log file
            string msgContentForLog = msgContent;
            // Only the request body is masked; the logged command stays whole and the real
            // msgContent is still sent.
            if (httpMethod.Equals(ENUM_HttpMethod.PUT))
            {
                if (command.Contains("station-client") || command.Contains("ap-hotspot"))
                {
                    // Replaces each "password":"…" value with asterisks;
                    // {"ssid":"a","password":"p\"w"} is logged as
                    // {"ssid":"a","password":"********"}.
                    msgContentForLog = HidePassword().Replace(msgContent, @"""password"":""********""");
                }
                else if (command.Contains("update_credentials"))
                {
                    // Update-credentials bodies are masked completely, keeping only their length:
                    // a 12-character body logs as 12 asterisks.
                    msgContentForLog = new string('*', msgContent.Length);
                }
            }

            var performance = DateTime.Now.Ticks.ToString()[7..];
            Messages.Log(ENUM_Log.info,
                DateTime.Now.ToString("o") + "\t" +
                Path.GetFileName(fileName) + "\t" +
                memberName + "\t" +
                lineNumber + "\t" +
                "Connection\t" +
                "SendCommandSync\t" +
                httpMethod + "\t" +
                performance + "\t" +
                command + "\t" +
                msgContentForLog);

            // Same versioned layout as SendCommand, but the request runs on a fresh client built
            // with the caller's timeOut instead of the shared one.
            string requestedURI = _uri + "/" + _baseCommandPrefix + "/" + _selmetraConnectProtocolVersion + "/" + command;

            // The request runs on a thread-pool task so the calling thread can block on it without
            // waiting on its own context.
            var task = Task.Run(() =>
                GetHttpClientResponse(requestedURI, httpMethod, timeOut, msgContent, contentType, isDownload)
            );
            task.Wait(timeOut);
            // Result waits until the task has finished; a faulted request, including the client's
            // own timeout, surfaces here as an AggregateException and bypasses processExceptions.
            var output = task.Result;

            Messages.Log(ENUM_Log.info,
                DateTime.Now.ToString("o") + "\t" +
                Path.GetFileName(fileName) + "\t" +
                memberName + "\t" +
                lineNumber + "\t" +
                "Connection\t" +
                "SendCommandSync\t" +
                "RES\t" +
                performance + "\t" +
                command + "\t" +
                output.ReturnedContent);

            return output;
        }

        /// <summary>
        /// Works like SendCommandSync but appends command directly to _uri, so the command must
        /// begin with "/" and carries no logger/version prefix.
        /// </summary>
        internal ConnectionCommandResult SendPureCommandSync(
            string command,
            ENUM_HttpMethod httpMethod,
            string msgContent,
            int timeOut,
            ENUM_ContentType contentType = ENUM_ContentType.JSON,
            bool isDownload = false,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0
        )
        {
            // hide password from log file
            string msgContentForLog = msgContent;
            if (httpMethod.Equals(ENUM_HttpMethod.POST))
            {
                if (command.Equals("/setup/credentials"))
                {
                    msgContentForLog = @"{""credentials"":""********""}";
                }
                else if (command.Equals("/setup/wifi/ap-hotspot/passphrase"))
                {
                    msgContentForLog = @"{""passphrase"":""********""}";
                }
            }

            var performance = DateTime.Now.Ticks.ToString()[7..];
            Messages.Log(ENUM_Log.info,
                DateTime.Now.ToString("o") + "\t" +
                Path.GetFileName(fileName) + "\t" +
                memberName + "\t" +
                lineNumber + "\t" +
                "Connection\t" +
                "SendPureCommandSync\t" +
                httpMethod + "\t" +
                performance + "\t" +
                command + "\t" +
                msgContentForLog);

            // For example, command "/setup/credentials" gives _uri + "/setup/credentials".
            string requestedURI = _uri + command;

            var task = Task.Run(() =>
                GetHttpClientResponse(requestedURI, httpMethod, timeOut, msgContent, contentType, isDownload)
            );
            task.Wait(timeOut);
            var output = task.Result;

            Messages.Log(ENUM_Log.info,
                DateTime.Now.ToString("o") + "\t" +
                Path.GetFileName(fileName) + "\t" +
                memberName + "\t" +
                lineNumber + "\t" +
                "Connection\t" +
                "SendPureCommandSync\t" +
                "RES\t" +
                performance + "\t" +
                command + "\t" +
                output.ReturnedContent);

            return output;
        }

        #endregion

        /// <summary>
        /// http content object specialy for upload
        /// </summary>
        /// <exception cref="PQSetupException"></exception>
        internal async Task<ConnectionCommandResult> UploadFileWithProgress(
            string command,
            ENUM_HttpMethod httpMethod,
            string fullFileName,
            int timeOut,
            Action<int, int> updateProgressBar,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "",
            [CallerLineNumber] int lineNumber = 0
        )
        {
            // Only POST is accepted, and the check runs before the try block, so a wrong method
            // throws instead of returning a result.
            if (!httpMethod.Equals(ENUM_HttpMethod.POST))
            {
                throw new PQSetupException("Wrong HTTP method!", false);
            }

            var output = new ConnectionCommandResult();

            const string contentTypeInHeader = "application/x-www-form-urlencoded";
            string command1 = _uri + "/" + _baseCommandPrefix + "/" + _selmetraConnectProtocolVersion + "/" + command;

            // A dedicated client with the caller's timeout, so a long upload is not cut short by
            // the shared client's shorter registry timeout.
            var httpClient = initializeHttpClient(timeOut);

            try
            {
                // Thrown inside the try, so a null file name is caught by the general handler
                // below and reported as ERR_unknown with status 499.
                if (fullFileName is null)
                {
                    throw new ArgumentNullException(nameof(fullFileName));
                }

                FileInfo fileInfo = new FileInfo(fullFileName);

                // Added to this dedicated client only, leaving the shared client's headers
                // unchanged.
                httpClient.DefaultRequestHeaders.Add("Cache-Control", "no-cache");

                var performance = DateTime.Now.Ticks.ToString()[7..];
                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "UploadFileWithProgress\t" +
                    httpMethod + "\t" +
                    performance + "\t" +
                    command + "\t" +
                    fullFileName);

                // The open file stream and updateProgressBar are handed to
                // HttpContentWithProgress; Content-Length is set from the file size up front.
                var content = new HttpContentWithProgress(fileInfo.OpenRead(), updateProgressBar)
                {
                    Headers =
                    {
                        ContentType = new MediaTypeHeaderValue(contentTypeInHeader),
                        ContentLength = fileInfo.Length
                    }
                };

                // Sends only the bare file name, so the local folder layout never reaches the
                // device.
                content.Headers.Add(
                    "Content-Disposition",
                    "attachment; filename=\"" + Path.GetFileName(fullFileName) + "\"");

                var request = new HttpRequestMessage()
                {
                    Content = content,
                    Method = System.Net.Http.HttpMethod.Post,
                    RequestUri = new Uri(command1)
                };

                // SendAsync with an explicit request message is used so the custom content and its
                // headers travel as built here.
                HttpResponseMessage response = await httpClient.SendAsync(request);

                output.ReturnedContent = await response.Content.ReadAsStringAsync();
                output.StatusCode = (int)response.StatusCode;
                output.StatusPhase = response.StatusCode.ToString();
                // ReasonPhase is not copied on this path.
                output.Success = response.IsSuccessStatusCode;

                updateHttpErrorCode(ref output);
                // A received reply ends the timeout run, as in the other request paths.
                _countOfTimeOuts = 0;

                Messages.Log(ENUM_Log.info,
                    DateTime.Now.ToString("o") + "\t" +
                    Path.GetFileName(fileName) + "\t" +
                    memberName + "\t" +
                    lineNumber + "\t" +
                    "Connection\t" +
                    "UploadFileWithProgress\t" +
                    "RES\t" +
                    performance + "\t" +
                    command + "\t" +
                    output.ReturnedContent);
            }
            catch (NotSupportedException ex)
            {
                // Local failures become results with the synthetic status 499 instead of
                // exceptions; callers must check StatusCode and ReturnedContent.
                output.ReturnedContent = "ERR_NotSupported";
                output.StatusCode = 499;
                output.StatusPhase = ex.Message;
            }
            catch (WebException ex)
            {
                // A WebException with a reply is turned into a failed result; one without a reply
                // is rethrown through processExceptions.
                processException(ex, ref output);
            }
            catch (Exception ex)
            {
                output.ReturnedContent = "ERR_unknown";
                output.StatusCode = 499;
                output.StatusPhase = ex.Message;
            }

            return output;
        }

        /// <summary>
        /// Turns a WebException that still carries a server reply into a failed result; without a
        /// reply, the exception is escalated instead.
        /// </summary>
        private void processException(WebException ex, ref ConnectionCommandResult output)
        {
            // The reply is disposed when this block ends, so its stream must be read inside it.
            using (var response = ex.Response)
            {
                if (response is not null)
                {
                    var stream = new StreamReader(response.GetResponseStream() ?? throw new InvalidOperationException("Response stream is null."));
                    // A 501 is detected from the exception text; the body then moves to
                    // StatusPhase and ReturnedContent gets the fixed not_implemented JSON.
                    if (ex.Message.Contains(@"(501) Not Implemented"))
                    {
                        output.ReturnedContent = @"{""error_code"": ""not_implemented"" }";
                        output.StatusPhase = stream.ReadToEnd();
                        output.StatusCode = Reason.NOT_IMPLEMENTED;
                    }
                    else
                    {
                        output.StatusPhase = ex.Message;
                        output.ReturnedContent = stream.ReadToEnd();
                    }
                    output.Success = false;
                    // The server answered, so this does not count as a lost connection.
                    _countOfTimeOuts = 0;
                }
                else
                {
                    throw processExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Reduces any exception to its innermost cause and decides whether it counts as a lost
        /// connection. Network-down, unreachable, refused and timed-out socket errors, WebException
        /// timeouts and client timeouts each add one to _countOfTimeOuts. Counted errors come back
        /// wrapped in an ERR_TimeOut PQSetupException; all others come back unchanged.
        /// </summary>
        private Exception processExceptions(Exception ex)
        {
            bool messageIsNeeded = false;
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            if (ex.GetType().Name.Equals("WebException"))
            {
                // Only a WebException with exactly this message counts; other WebException
                // messages pass through without counting.
                if (ex.Message.Equals("The operation has timed out"))
                {
                    _countOfTimeOuts++;
                    messageIsNeeded = true;
                }
            }
            else if (ex.GetType().Name.Equals("SocketException"))
            {
                switch (((SocketException)ex).ErrorCode)
                {
                    case 10050: // WSAENETDOWN: Network is down
                    case 10051: // WSAENETUNREACH: Network is unreachable
                    case 10060: // WSAETIMEDOUT: Connection timed out
                    case 10061: // WSAECONNREFUSED: Connection refused
                    case 10064: // WSAEHOSTDOWN: Host is down
                    case 10065: // WSAEHOSTUNREACH: No route to host
                    case 10091: // WSASYSNOTREADY: Network subsystem is unavailable
                        _countOfTimeOuts++;
                        messageIsNeeded = true;
                        break;
                    default:
                        break;
                }
            }
            else if (ex.GetType().Name.Equals("TaskCanceledException"))
            {
                // A cancellation the caller requested is not counted; only one whose token is
                // unset, which means the client timed out, is treated as a timeout.
                if (!((TaskCanceledException)ex).CancellationToken.IsCancellationRequested)
                {
                    _countOfTimeOuts++;
                    messageIsNeeded = true;
                }
            }

            // Trace with CountTimeOutsForLostCon = 3: the third counted failure disables the
            // connection and asks the user. While DisabledConnection stays true, later failures
            // only raise the count and no question is shown again.
            if (
                !AppGlobalSettings.DisabledConnection &&
                _countOfTimeOuts >= AppGlobalSettings.AppRegistryEntries.CountTimeOutsForLostCon
            )
            {
                AppGlobalSettings.DisabledConnection = true;

                // Answering Yes resets the count and re-enables the connection. Answering No
                // leaves the connection disabled globally, and the count keeps rising.
                if (Messages.ShowQuestion(
                        "QMSG_LostConnectionShouldContinue",
                        "WCAP_Connection",
                        false,
                        MessageBoxButton.YesNo,
                        MessageBoxResult.Yes,
                        MessageBoxImage.Question))
                {
                    _countOfTimeOuts = 0;
                    AppGlobalSettings.DisabledConnection = false;
                }
            }

            if (messageIsNeeded)
            {
                // The message box appears only on the first counted failure of a run. After a Yes
                // answer the count is zero, so no box appears for that failure either.
                if (_countOfTimeOuts == 1)
                {
                    Messages.Show("ERR_TimeOut", "WCAP_Connection");
                }
                // The original innermost exception is kept as the inner exception of the returned
                // PQSetupException.
                ex = new PQSetupException("ERR_TimeOut", ex, false);
            }

            return ex;
        }

        private void constructAuthenticationHeader()
        {
            // Credentials of five characters or fewer build no header; the old _authHeader,
            // possibly null, stays.
            if (_credentials.Length > 5)
            {
                _authHeader = new AuthenticationHeaderValue(GlobalConst.AuthScheme, _credentials);
            }
        }

        private void selectHttpProtocol()
        {
            if (AppGlobalSettings.UseSecureConnection)
            {
                _httpProtocol = GlobalConst.HttpsProtocol;
            }
            else
            {
                _httpProtocol = GlobalConst.HttpProtocol;
            }
        }

        /// <summary>
        /// Bound to this instance when a client is created, so the shared client logs certificate
        /// details according to WriteCertInfoToLog of the instance that created it.
        /// </summary>
        private bool ValidateServerCertificate(
            object sender,
            X509Certificate cert,
            X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return Validate.ServerCertificate(sender, cert, chain, sslPolicyErrors, WriteCertInfoToLog);
        }

        private void initializeHttpClient()
        {
            // Creates the shared client only once; after that, a missing header is built here when
            // credentials exist.
            if (_httpClient == null)
            {
                _httpClient = initializeHttpClient(_timeOut);
            }

            //_authHeader was null when the HttpClient was created
            if (_authHeader == null && _credentials != null)
            {
                constructAuthenticationHeader();
            }
        }

        /// <summary>
        /// Builds a new client on a fresh handler that validates certificates through this instance
        /// and limits TLS to AllowedSecureProtocols. The timeout is given in milliseconds.
        /// </summary>
        private HttpClient initializeHttpClient(int timeOut)
        {
            // new http client for this sesion
            var httpClientHandler = new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = ValidateServerCertificate,
                SslProtocols = AllowedSecureProtocols

            };
            var httpClient = new HttpClient(httpClientHandler)
            {
                Timeout = TimeSpan.FromMilliseconds(timeOut)
            };

            // http headers
            var headers = httpClient.DefaultRequestHeaders;
            headers.Add("User-Agent", GlobalConst.UserAgent + " " + AppGlobalSettings.PqsetupVersion);
            // Requests with a body send Expect: 100-continue and wait for the device's interim
            // reply before sending the body.
            headers.ExpectContinue = true;
            if (_credentials != null)
            {
                // Uses _credentials directly, without the length check in
                // constructAuthenticationHeader.
                headers.Authorization = new AuthenticationHeaderValue(GlobalConst.AuthScheme, _credentials);
            }

            return httpClient;
        }

        /// <summary>
        /// Normalises failed replies so callers can always parse an error_code. A failure whose
        /// body already mentions error_code is left alone; otherwise the body is replaced according
        /// to the status code. Successful replies are never touched.
        /// </summary>
        private void updateHttpErrorCode(ref ConnectionCommandResult output)
        {
            if (!output.Success)
            {
                // A plain substring check, so any body containing the text error_code counts as
                // already normalised.
                if (!output.ReturnedContent.Contains("error_code"))
                {
                    // For example, a 404 with an empty body becomes {"error_code": "not_found" },
                    // and a 500 with an HTML page becomes {"error_code": "unknown" }; a 409 is
                    // reported as credentials_already_exist.
                    switch (output.StatusCode)
                    {
                        case Reason.UNAUTHORIZED:
                            output.ReturnedContent = @"{""error_code"": ""unauthorized"" }";
                            break;
                        case Reason.NOT_FOUND:
                            output.ReturnedContent = @"{""error_code"": ""not_found"" }";
                            break;
                        case Reason.METHOD_NOT_ALLOWED:
                            output.ReturnedContent = @"{""error_code"": ""method_not_allowed"" }";
                            break;
                        case Reason.NOT_ACCEPTABLE:
                            output.ReturnedContent = @"{""error_code"": ""not_acceptable"" }";
                            break;
                        case Reason.CONFLICT:
                            output.ReturnedContent = @"{""error_code"": ""credentials_already_exist"" }";
                            break;
                        case Reason.REQUESTED_RANGE_NOT_SATISFIABLE:
                            output.ReturnedContent = @"{""error_code"": ""range_not_satisfiable"" }";
                            break;
                        case Reason.EXPECTATION_FAILED:
                            output.ReturnedContent = @"{""error_code"": ""expectation_failed"" }";
                            break;
                        case Reason.NOT_IMPLEMENTED:
                            output.ReturnedContent = @"{""error_code"": ""not_implemented"" }";
                            break;
                        default:
                            output.ReturnedContent = @"{""error_code"": ""unknown"" }";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs one request for the synchronous senders on a client that exists only for this
        /// call and is disposed on return. Downloads save the body to a file inside the folder
        /// given in msgContent. Exceptions propagate to the waiting caller.
        /// </summary>
        private async Task<ConnectionCommandResult> GetHttpClientResponse(
            string requestedURI,
            ENUM_HttpMethod httpMethod,
            int timeOut,
            string msgContent,
            ENUM_ContentType contentType,
            bool isDownload = false
        )
        {
            using var httpClient = initializeHttpClient(timeOut);

            // Builds the body only when PUT or POST needs it; TEXT, OCTETSTREAM and NONE send no
            // body on this path, and an undefined enum value throws.
            HttpContent createHttpContent()
            {
                switch (contentType)
                {
                    case ENUM_ContentType.JSON:
                        return new StringContent(msgContent, Encoding.UTF8, "application/json");
                    case ENUM_ContentType.URLENCODED:
                        return new StringContent(
                            msgContent,
                            Encoding.UTF8,
                            "application/x-www-form-urlencoded");
                    case ENUM_ContentType.TEXT:
                    case ENUM_ContentType.OCTETSTREAM:
                    case ENUM_ContentType.NONE:
                        return null;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(contentType), contentType, null);
                }
            }

            // message
            HttpResponseMessage response;
            switch (httpMethod)
            {
                case ENUM_HttpMethod.GET:
                    response = await httpClient.GetAsync(requestedURI);
                    break;
                case ENUM_HttpMethod.PUT:
                    var contentPUT = createHttpContent();
                    response = await httpClient.PutAsync(requestedURI, contentPUT);
                    break;
                case ENUM_HttpMethod.POST:
                    var contentPOST = createHttpContent();
                    response = await httpClient.PostAsync(requestedURI, contentPOST);
                    break;
                // DELETE is grouped with unknown methods and throws here, unlike SendCommand,
                // which supports it.
                case ENUM_HttpMethod.DELETE:
                default:
                    throw new Exception("Not implemented ENUM_HttpMethod!");
            }

            // build and return answer from returned content
            var returningContent = new ConnectionCommandResult();

            if (isDownload)
            {

                // Only a 200 reply is saved to disk; any other status returns the body text as in
                // a normal request.
                if (response.StatusCode.Equals(HttpStatusCode.OK))
                {
                    // extract only file name from Content-Disposition
                    string dataTarGzFile = null;

                    // Without a Content-Disposition header the generated name below is used.
                    var contentDisposition = response.Content.Headers.ContentDisposition?.ToString() ?? "";
                    // Takes the text after the first '=' and trims quotes, spaces and backslashes:
                    // attachment; filename="data.tar.gz" yields data.tar.gz. A second '=' cuts the
                    // name at that point.
                    if (contentDisposition.Contains("="))
                    {
                        dataTarGzFile =
                            // ReSharper disable once StringLiteralTypo
                            contentDisposition.Split('=')[1].Trim("\" \\".ToCharArray());
                    }

                    // Strips any directory parts from the server's name so the file lands inside
                    // msgContent.
                    dataTarGzFile = fileNameOnly(dataTarGzFile);

                    if (string.IsNullOrEmpty(dataTarGzFile))
                    {
                        // Fallback name when the header is missing or yields nothing usable.
                        dataTarGzFile =
                            "device_data_" + DateTime.Now.ToString("yyyyMMddThhmmss") + ".tar.gz";
                    }

                    dataTarGzFile = Path.Combine(msgContent, dataTarGzFile);

                    var fileStream = new FileStream(dataTarGzFile, FileMode.Create, FileAccess.Write, FileShare.None);

                    // Copies the body synchronously in 1024-byte chunks until Read returns 0, so
                    // the whole reply is streamed to disk rather than held in memory.
                    byte[] b = new byte[1024];
                    using (var stream = response.Content.ReadAsStream())
                    {
                        if (stream != null)
                        {
                            var n = stream.Read(b, 0, b.Length);
                            while (n > 0)
                            {
                                fileStream.Write(b, 0, n);
                                n = stream.Read(b, 0, b.Length);
                            }
                        }
                    }

                    fileStream.Flush();
                    fileStream.Close();

                    // For a saved download, the result holds the full local path instead of the
                    // body.
                    returningContent.ReturnedContent = dataTarGzFile;
                }
                else
                {
                    returningContent.ReturnedContent = await response.Content.ReadAsStringAsync();
                }
            }
            else
            {
                returningContent.ReturnedContent = await response.Content.ReadAsStringAsync();
            }

            returningContent.StatusCode = (int)response.StatusCode;
            returningContent.StatusPhase = response.StatusCode.ToString();
            returningContent.ReasonPhase = response.ReasonPhrase;
            returningContent.Success = response.IsSuccessStatusCode;

            updateHttpErrorCode(ref returningContent);

            // A reply arrived, so the run of counted timeouts is over.
            _countOfTimeOuts = 0;

            return returningContent;
        }

        /// <summary>
        /// Reduces a server-supplied name to its last path part: null gives "", "a/b/c.txt" gives
        /// "c.txt", and "." or ".." gives "", which makes both callers use their generated name.
        /// </summary>
        private static string fileNameOnly(string name)
        {
            var onlyName = Path.GetFileName(name ?? "");
            return onlyName is "." or ".." ? "" : onlyName;
        }

        /// <summary>
        /// Matches the password value up to its closing quote, wherever the field sits in the
        /// body; escaped characters inside the value are part of the match.
        /// </summary>
        [GeneratedRegex(@"""password"":""(?:[^""\\]|\\.)*""")]
        private static partial Regex HidePassword();

    }
}
