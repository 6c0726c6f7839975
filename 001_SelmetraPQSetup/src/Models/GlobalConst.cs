/*
 * Gathers application-wide settings in one static class: channel counts and indexes, length limits
 * and the regular expressions built from them, timeouts and refresh intervals, phasor scaling
 * steps, unit prefixes, phase labels and status image paths. const values are compiled into the
 * code that uses them. static readonly values are read at run time. A readonly array field cannot
 * be reassigned, but any code that reaches it can still change its elements.
 */
using System.Windows;

namespace Selmetra.PQSetup.Models
{
    public static class GlobalConst
    {
        #region Base Definitions
        public const string APP_REGISTRY_ENTRIES = @"AppRegistryEntries"; //definition in settings

        public const int CHANNELS = 3;
        public const int AUX_CHANNELS = 2;

        /// <summary>
        /// Zero-based indexes, one below the channel numbers in their comments, so CH3 equals
        /// CHANNELS - 1.
        /// </summary>
        public const int CH1 = 0; //ch1
        public const int CH2 = 1; //ch2
        public const int CH3 = 2; //ch3

        public const Visibility HIDDEN = Visibility.Hidden;
        public const Visibility VISIBLE = Visibility.Visible;

        /// <summary>
        /// These bounds are spliced into the *_PATERN regular expressions at type initialization,
        /// so changing one also changes what those patterns accept.
        /// </summary>
        public const int MIN_USERNAME_LENGTH = 5;
        public const int MAX_USERNAME_LENGTH = 20;
        public const int MIN_PASSWORD_LENGTH = 5;
        public const int MAX_PASSWORD_LENGTH = 23;
        public const int MIN_WIFI_PASSWORD_LENGTH = 10;
        public const int MAX_WIFI_PASSWORD_LENGTH = 23;

        public const bool LOGGING = true;

        public const long PQ_INTERVAL = 600000L;
        public const long MAX_LICENSE_FILE_LENGTH = 4194304L;

        public const int MSV_FREQ_MIN = 10;
        public const int MSV_FREQ_MAX = 10000;

        public const int SESSION_NAME_MAX_CHARS = 31;
        public const int SESSION_NAME_MIN_CHARS = 1;


        public const int AUX_PROBENAME_MAX_CHARS = 16;
        public const int AUX_PROBENAME_MIN_CHARS = 1;
        public const int AUX_UNIT_MAX_CHARS = 8;



        public const int ALLOW_CERT_EXCEPTION = 1; //1 allow exeption, 0 not

        public const int MOTOR_TORQUE_DISPLAY_SI_UNITS = 1; //SI
        public const int MOTOR_POWER_DISPLAY_SI_UNITS = 1; //SI
        public const int CONVERIF_CLEAR_LIVE_CHART = 1;
        public const int CONVERIF_STOP_READING = 1;


        public const int UPDATE_FW_FROM_REMOTE_STORAGE = 1;

        public const int LICENSE_INSTALL_FROM_REMOTE_STORAGE = 0;
        #endregion Base Definitions

        #region PQ Start/stop definitions

        /// <summary>
        /// Minutes which will be added to get a start button based on current time
        /// </summary>
        public const int ADD_MINUTES = 5;
        /// <summary>
        /// Minutes which will be used to get the start or stop time for PQ based on the current time, it goes to the lower ten in a full hour.
        /// </summary>
        public const int NEXT_FULL_MINUTES = 10;

        #endregion PQ Start/stop definitions

        #region TimeOut Actions
        /// <summary>
        /// Timeouts are in milliseconds, as the 60*1000 one-minute entries show. So 20000 is 20
        /// seconds, and CONNECTION_TIMEOUT_UPD_FW's 600000 is 10 minutes, twice the measured update
        /// time in its comment.
        /// </summary>
        public const int CONNECTION_TIMEOUT = 20000;
        public const int CONNECTION_TIMEOUT_SERV_DATA = 60000; // measured time is approx. 10 for full box
        public const int CONNECTION_TIMEOUT_UPD_FW = 600000; // measured time for FW update was around 5 minutes
        public const int CONNECTION_TIMEOUT_UDP_SOCKET = 60*1000; // 1 minutes
        public const int CONNECTION_TIMEOUT_NET_CONFIG = 60*1000; // 1 minutes
        public const int USE_SECURE_CONNECTION = 1;
        public const int COUNT_TIMEOUTS_FOR_LOST = 5; // count of timeouts necessary for sensing wifi probe disconnect
        public const int CON_VERIFY_INTERVAL = 1; // update rate of connection verification data in seconds
        public const int LOGGING_CHECK_INTERVAL = 1;
        public const int INDICATORS_STATUS_INTERVAL = 10; // update rate of mode/battery/wifi indicators in seconds
        public const int DATE_TIME_REFRESH = 60; // update instrument time in the screen every minutes
        #endregion TimeOut Actions

        public const double NominalPoints = 70.0;
        public const double FirstInnerCircleAtPoint = 30.0;
        public const double VoltageScalingOverload = 90.0;
        public static readonly double[] PhasorAmpsBaseScaling = { 1, 2, 3, 5 };
        public static readonly double[] PhasorVoltageBaseScaling = { 1, 1.3, 2, 2.4, 3, 4, 5 };

        public const string HIDDEN_SSID = @"Hidden SSID";
        public const string DashesInsteadNaN = @"-.--";
        public const string Text_NAN = @"NAN";
        public static readonly string[] defaultMappingLabel = { @"1", @"2", @"3" };
        /// <summary>
        /// Indexed first by label style (0 for the L1 style, 1 for letter names) and then by
        /// conductor; index 3 is the neutral in both styles. phaseLabelDelta has the same shape but
        /// uses line-to-line pairs.
        /// </summary>
        public static readonly string[][] phaseLabelWye = { new string[] {@"L1", @"L2", @"L3", @"N" }, new string[] {@"A", @"B", @"C", @"N" } };
        public static readonly string[][] phaseLabelDelta = { new string[] {@"L12", @"L23", @"L31", @"N" }, new string[] {@"AB", @"BC", @"CA", @"N" } };
        /// <summary>
        /// Ordered from largest to smallest in steps of 1000, with the empty string at index 4
        /// meaning no prefix. So index 3 "k" is 10^3 and index 8 "p" is 10^-12. Micro is written as
        /// the ASCII u here, not the μ used in decPrefixes.
        /// </summary>
        public static readonly string[] prefixUnitList = { @"T", @"G", @"M", @"k", @"", @"m", @"u", @"n", @"p" };
        /// <summary>
        /// Position i stands for 1000 to the power i + 1, so 'k' at 0 is 10^3 and 'M' at 1 is 10^6.
        /// decPrefixes mirrors this downwards, with 'm' at 0 being 10^-3.
        /// </summary>
        public static readonly char[] incPrefixes = { 'k', 'M', 'G', 'T', 'P', 'E', 'Z', 'Y' };
        public static readonly char[] decPrefixes = { 'm', 'μ', 'n', 'p', 'f', 'a', 'z', 'y' };
        public static readonly string[] baseUnits = { @"V", @"A", @"W", @"VAR", @"VA", @"Hz", @"V", @"A", @"°", @"°" };


        public static readonly string[] WifiSecurity = { @"WPA2-PSK", @"WPA-PSK", @"NONE" };
        public static readonly string NotConnectedProbe = "not_connected";
        public static readonly long[] DurationIntervals = { 600000L, 1800000L, 3600000L, 86400000L, 604800000L, 7257600000L }; // possible intervals 10 min, 30 min, 1h, 1d, 1 week, 3 months
        public static readonly long DefaultDurationInterval = 7200000L; // default interval 2 hours
        public static readonly string AuthScheme = "Basic";
        public static readonly string HttpProtocol = @"http://";
        public static readonly string HttpsProtocol = @"https://";
        public static readonly string UserAgent = "PQSetup";
        /// <summary>
        /// Custom TimeSpan format: days, two escaped spaces, then hours, minutes and seconds with
        /// escaped colons, so 1 day 2 h 3 min 4 s prints as "1  02:03:04".
        /// </summary>
        public static readonly string TimeSpanFormat = @"d\ \ hh\:mm\:ss";
        public static readonly string LogFileExtension = @"log";
        /// <summary>
        /// The lookahead requires at least one of + - * / : _ &lt; &gt; # ! $ % &amp; ( ) ?. Only
        /// letters, digits and those symbols are allowed, 10 to 23 characters long. So "abcdefghi!"
        /// passes and "abcdefghij" fails for lack of a symbol. These patterns are plain static
        /// fields assigned once at type initialization.
        /// </summary>
        internal static string WIFI_PASSPHRASE_PATERN = @"^(?=.*[\+\-\*/:_<>#!\$%&\(\)\?])[a-zA-Z0-9\+\-\*/:_<>#!\$%&\(\)\?]{" + MIN_WIFI_PASSWORD_LENGTH + "," + MAX_WIFI_PASSWORD_LENGTH + "}$";
        /// <summary>
        /// Same shape with 5 to 23 characters, but the symbol set has = and no :, so "a=bcd" passes
        /// here while "a:bcd" fails.
        /// </summary>
        internal static string PASSWORD_PATERN = @"^(?=.*[\+\-_\*=<>#!\$%&\(\)\?/])[a-zA-Z0-9\+\-_\*=<>#!\$%&\(\)\?/]{" + MIN_PASSWORD_LENGTH + "," + MAX_PASSWORD_LENGTH + "}$";
        /// <summary>
        /// No symbol is required; only letters, digits, dot, underscore and hyphen are allowed, 5
        /// to 20 characters long, so "user.name" passes and "user" is too short.
        /// </summary>
        internal static string USER_NAME_PATERN = @"^[a-zA-Z0-9\._\-]{" + MIN_USERNAME_LENGTH + "," + MAX_USERNAME_LENGTH + "}$";

        /// <summary>
        /// Six entries, the last being the mains image, whereas ImageList_WifiStrength has five;
        /// indexes must stay within each list's own length.
        /// </summary>
        public static readonly string[] ImageList_BatteryStatus = { @"/PQSetup;component/Images/Status/Batt0.png",
                                                                  @"/PQSetup;component/Images/Status/Batt25.png",
                                                                  @"/PQSetup;component/Images/Status/Batt50.png",
                                                                  @"/PQSetup;component/Images/Status/Batt75.png",
                                                                  @"/PQSetup;component/Images/Status/Batt100.png",
                                                                  @"/PQSetup;component/Images/Status/Mains.png"
                                                                  };

        public static readonly string[] ImageList_WifiStrength = { @"/PQSetup;component/Images/Status/Wifi0.png",
                                                                   @"/PQSetup;component/Images/Status/Wifi25.png",
                                                                   @"/PQSetup;component/Images/Status/Wifi50.png",
                                                                   @"/PQSetup;component/Images/Status/Wifi75.png",
                                                                   @"/PQSetup;component/Images/Status/Wifi100.png"
                                                                   };
        public static readonly string[] ImageList_SessionActivity = { @"/PQSetup;component/Images/Status/NoSession.png",
                                                                      @"/PQSetup;component/Images/Status/SessionActive.png",
                                                                      };

    }
}
