/*
 * Static checks for values typed into the setup forms. Each check returns a localized error
 * message when the input is rejected. IpAddress signals a valid value with null, while the other
 * checks return an empty string. The IP check sorts input with Uri.CheckHostName: host names must
 * resolve through DNS, IPv6 literals pass as they are, and IPv4 text is checked octet by octet.
 * Numeric checks parse in the current culture and treat min and max as inclusive, and the range
 * message repeats the bounds. ServerCertificate is the TLS validation step: it accepts a
 * certificate with no policy errors, and accepts one with only a host-name mismatch when a setting
 * allows it and the chain has more than one element.
 */
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using static Selmetra.PQSetup.Helpers.AppGlobalSettings;

namespace Selmetra.PQSetup.Helpers
{
    /// <summary>
    /// This class validates some specific values
    /// </summary>
    public static class Validate
    {
        #region Constants

        /// <summary>
        /// Used by InstrDateTime as the largest allowed gap, in either direction, between an
        /// instrument clock and the local clock.
        /// </summary>
        private const int _dateTimeTolerance = 1; /* minutes */

        /// <summary>
        /// Read once when the class is first used, so a later culture change is not seen by the
        /// multiplier overload of IntTxtField.
        /// </summary>
        private static CultureInfo _currentCulture = CultureInfo.CurrentCulture;
        #endregion

        #region Public methods

        /// <summary>
        /// Validates the ip address.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <returns></returns>
        public static string IpAddress(string ipAddress)
        {
            try
            {
                // An empty input reports the same message as an input that contains a space.
                if (string.IsNullOrEmpty(ipAddress))
                {
                    return LocalizationProvider.GetString("ERR_BlankCharNotAllowedInIpAddress");
                }
                if (ipAddress.Contains(" "))
                {
                    return LocalizationProvider.GetString("ERR_BlankCharNotAllowedInIpAddress");
                }
                if (ipAddress.Contains(".") && ipAddress.Contains(":"))
                {
                    return LocalizationProvider.GetString("ERR_PortInIpAddressNotAllowed");
                }
                switch (Uri.CheckHostName(ipAddress))
                {
                    case UriHostNameType.Dns:
                        try
                        {
                            // Any name that parses as a DNS host must also resolve. This performs
                            // a network lookup, and any failure is reported as an unknown host.
                            Dns.GetHostEntry(ipAddress);
                            return null;
                        }
                        catch (Exception)
                        {
                            return LocalizationProvider.GetString("ERR_UnknownHostName");
                        }
                    case UriHostNameType.IPv6:
                        // An IPv6 literal is accepted without further checks.
                        return null;
                    case UriHostNameType.IPv4:
                        // The IPv4 branch checks for exactly four parts, each parsing as an int
                        // between 0 and 255.
                        string[] numbers = ipAddress.Split('.');
                        if (numbers.Length != 4)
                        {
                            return LocalizationProvider.GetString("ERR_IpAddressShouldBeFourOctets");
                        }
                        foreach (string number in numbers)
                        {
                            int intNum;
                            if (!int.TryParse(number, out intNum))
                            {
                                return LocalizationProvider.GetString("ERR_EachOctetOfIpAddressShouldBeNumber");
                            }
                            if (intNum < 0 || intNum > 255)
                            {
                                return LocalizationProvider.GetString("ERR_EachOctetOfIpAddressShouldBeBetween0and255");
                            }
                        }
                        return null;
                    default:
                        // All other host name kinds are rejected.
                        return LocalizationProvider.GetString("ERR_IpOrHostIsNotValid");
                }
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged and reported as an invalid IP or host name,
                // not thrown.
                Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o", CultureInfo.CurrentUICulture) + "\t" + Path.GetFileName("Validation.cs") + "\t" + nameof(IpAddress) +
                    "\t" + "24" + "\t" + nameof(Validate) + "\t" + "IP address or host name" + "\t" + "ERR" + "\t" + (DateTime.Now.Ticks.ToString()).Substring(7) + "\t" + "Errors: " + ex.Message + "\t");
                return LocalizationProvider.GetString("ERR_IpOrHostIsNotValid");
            }
        }

        /// <summary>
        /// Validates the instrument date time
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns></returns>
        public static string InstrDateTime(DateTime dateTime)
        {
            // Compares the absolute difference in seconds against 60. An instrument 90 seconds
            // ahead or behind fails, and one exactly 60 seconds off passes.
            if (Math.Abs((dateTime - DateTime.Now).TotalSeconds) > (TimeSpan.FromMinutes(_dateTimeTolerance).TotalSeconds))
            {
                return LocalizationProvider.GetString("ERR_DateTimeIsOutOfTolerance");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Validates the float value
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <returns></returns>
        public static string FloatTxtField(string value, float min, float max)
        {
            float checkedValue;
            // Parsing uses the current culture, so the decimal separator depends on the user's
            // settings, for example "1,5" under a comma-decimal culture.
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out checkedValue))
            {
                // Both bounds are inclusive, so min and max themselves are valid.
                if (checkedValue < min || checkedValue > max)
                {
                    string rangeStr = " (" + LocalizationProvider.GetString("TXT_Min") + ": " +
                                            min + " " + LocalizationProvider.GetString("TXT_Max") + ": " +
                                            max + ")";
                    return LocalizationProvider.GetString("ERR_ValueIsOutOfRange") + rangeStr;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return LocalizationProvider.GetString("ERR_ValueIsNotValid");
            }
        }

        /// <summary>
        /// Check TextBox value is not zero.
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <returns></returns>
        public static string IsNotZero(string value)
        {
            float checkedValue;

            if (float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out checkedValue))
            {
                // Only an exact zero is rejected. A tiny value such as 0.0001 passes.
                if (checkedValue.Equals(0f))
                {
                    return LocalizationProvider.GetString("ERR_ZeroValueNotAllowed");
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return LocalizationProvider.GetString("ERR_ValueIsNotValid");
            }

        }

        /// <summary>
        /// Validates the float values
        /// </summary>
        /// <param name="value">The float value.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <returns></returns>
        public static string FloatTxtField(float value, float min, float max)
        {
            // Same inclusive range check as the string overload, with no parsing step.
            if (value < min || value > max)
            {
                string rangeStr = " (" + LocalizationProvider.GetString("TXT_Min") + ": " +
                                        min + " " + LocalizationProvider.GetString("TXT_Max") + ": " +
                                        max + ")";
                return LocalizationProvider.GetString("ERR_ValueIsOutOfRange") + rangeStr;
            }
            else
            {
                return string.Empty;
            }
        }

        public static string FloatTxtField(float? checkedValue, float min, float max)
        {
            // A null value is an error of its own, separate from the range check.
            if (checkedValue != null)
            {
                if (checkedValue < min || checkedValue > max)
                {
                    string rangeStr = " (" + LocalizationProvider.GetString("TXT_Min") + ": " +
                                            min + " " + LocalizationProvider.GetString("TXT_Max") + ": " +
                                            max + ")";
                    return LocalizationProvider.GetString("ERR_ValueIsOutOfRange") + rangeStr;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return LocalizationProvider.GetString("ERR_NullValueIsNotAllowed");
            }
        }

        /// <summary>
        /// Validates the integer value
        /// </summary>
        /// <param name="value">The string value.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <returns></returns>
        public static string IntTxtField(string value, float min, float max)
        {
            int checkedValue;
            // A number outside the int range fails TryParse and is reported as not valid, not as
            // out of range. For example, "3000000000" gives ERR_ValueIsNotValid.
            if (value != null && int.TryParse(value, out checkedValue))
            {
                // The int is widened to float for the comparison with the float bounds.
                if (checkedValue < min || checkedValue > max)
                {
                    string rangeStr = " (" + LocalizationProvider.GetString("TXT_Min") + ": " +
                                            min + " " + LocalizationProvider.GetString("TXT_Max") + ": " +
                                            max + ")";
                    return LocalizationProvider.GetString("ERR_ValueIsOutOfRange") + rangeStr;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return LocalizationProvider.GetString("ERR_ValueIsNotValid");
            }
        }

        /// <summary>
        /// Validates the integer values
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <returns></returns>
        public static string IntTxtField(int value, int min, int max)
        {
            if (value < min || value > max)
            {
                string rangeStr = " (" + LocalizationProvider.GetString("TXT_Min") + ": " +
                                        min + " " + LocalizationProvider.GetString("TXT_Max") + ": " +
                                        max + ")";
                return LocalizationProvider.GetString("ERR_ValueIsOutOfRange") + rangeStr;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Validates the integer values and formats the output string by multiplying it with its value.
        /// </summary>
        /// <param name="value">The int value.</param>
        /// <param name="min">The minimum int value set.</param>
        /// <param name="max">The maximum int value set.</param>
        /// <param name="multiplier">The multiplier value.</param>
        /// <param name="format">The format string.</param>
        /// <returns></returns>
        public static string IntTxtField(int value, int min, int max, Single multiplier, string format)
        {
            // The value is checked in raw units, and only the bounds shown in the message are
            // scaled. For example, min 1, max 500, multiplier 0.1 and format "F1" show a range of
            // 0.1 to 50.0 (with the culture's decimal separator).
            if (value < min || value > max)
            {
                string rangeStr = " (" + LocalizationProvider.GetString("TXT_Min") + ": " +
                                        (min * multiplier).ToString(format, _currentCulture) + " " +
                                        LocalizationProvider.GetString("TXT_Max") + ": " +
                                        (max * multiplier).ToString(format, _currentCulture) + ")";
                return LocalizationProvider.GetString("ERR_ValueIsOutOfRange") + rangeStr;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Validates the length of TextBox text.
        /// </summary>
        /// <param name="strValue">The length of string text.</param>
        /// <param name="max">The max lengths.</param>
        /// <param name="min">The min lengths.</param>
        /// <returns>Validation status.</returns>
        public static string TextBoxLength(string strValue, int max, int? min = null)
        {
            // An empty value is an error even when min is null or 0.
            if (string.IsNullOrEmpty(strValue))
            {
                return LocalizationProvider.GetString("ERR_FieldIsEmpty");
            }

            // The maximum is checked before the minimum, so an over-long string always gets the
            // "too long" message.
            if (strValue.Length > max)
            {
                return LocalizationProvider.GetString("ERR_StringIsLongerThenAllowed");
            }

            if (min.HasValue)
            {
                if (strValue.Length < min)
                {
                    return LocalizationProvider.GetString("ERR_StringIsTooShort");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Validates if TextBox text is empty.
        /// </summary>
        /// <param name="strValue">The string text.</param>
        /// <returns></returns>
        public static string TextBoxEmpty(string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
            {
                return LocalizationProvider.GetString("ERR_FieldIsEmpty");
            }
            return string.Empty;
        }

        /// <summary>
        /// Validate that the MSV1 and MSV2 frequencies are not the same.
        /// </summary>
        /// <param name="msvFreq_1">The MSV1 frequency.</param>
        /// <param name="msvFreq_2">The MSV2 frequency.</param>
        /// <returns></returns>
        public static string CompareMsvFreq(float msvFreq_1, float msvFreq_2)
        {
            // Exact float equality: frequencies that differ only slightly count as different.
            if (msvFreq_1.Equals(msvFreq_2))
            {
                return LocalizationProvider.GetString("ERR_SameMsvFreq");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Validate if the given date is less than the compare date.
        /// </summary>
        /// <param name="valueToCheckValidity">The value to check validity.</param>
        /// <param name="compareWith">The compare with.</param>
        /// <returns></returns>
        public static string DateTimeValue(DateTime valueToCheckValidity, DateTime compareWith)
        {

            // A value equal to compareWith is also rejected, so the date must be strictly later.
            if (valueToCheckValidity <= compareWith)
            {
                return LocalizationProvider.GetString("ERR_DateTimeOlderThanRequired");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Validate that the duration is not shorter than the demand interval.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="demandInterval">The demand interval in milliseconds.</param>
        /// <returns></returns>
        public static string DemandInterval(TimeSpan duration, int demandInterval)
        {
            // A demand interval of zero or less turns this check off.
            if (demandInterval > 0 && duration.TotalMilliseconds < demandInterval) // don't validate for zero interval setting
            {
                return LocalizationProvider.GetString("ERR_DurationTooShort");
            }
            return string.Empty;
        }

        /// <summary>
        /// Validates that the duration is aligned to the PQ interval.
        /// </summary>
        /// <param name="duration"></param>
        /// <param name="pqInterval"></param>
        /// <returns></returns>
        public static string PqAlign(TimeSpan duration, long pqInterval)
        {
            // The remainder is computed in double. For example, a 900000 ms duration with a 600000
            // ms interval leaves 300000 and is rejected. With a pqInterval of 0 the remainder is
            // NaN, and NaN > 0 is false, so no error is returned.
            if (duration.TotalMilliseconds % pqInterval > 0)
            {
                return LocalizationProvider.GetString("ERR_NotAlignedToPqInterval");
            }
            return string.Empty;
        }

        public static string TimeInterval(TimeSpan timeInterval, TimeSpan maxTimeInterval)
        {
            // A zero interval is rejected first. An interval exactly equal to the maximum passes.
            if (timeInterval.Equals(new TimeSpan(0, 0, 0)))
            {
                return LocalizationProvider.GetString("ERR_duration_invalid");
            }
            else if (timeInterval > maxTimeInterval)
            {
                return LocalizationProvider.GetString("ERR_TimeIntervalTooLarge");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Certificate validation hook for TLS connections. isCertLogEnabled controls whether the
        /// certificate details and the decisions are written to the log.
        /// </summary>
        internal static bool ServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors, bool isCertLogEnabled
            , [CallerMemberName] string memberName = ""
            , [CallerFilePath] string fileName = ""
            , [CallerLineNumber] int lineNumber = 0)
        {
            // Stays false throughout, so every path that does not return true explicitly rejects
            // the certificate.
            bool isCertAccepted = false;

            // Logs the subject, issuer, serial number, validity dates and thumbprint, whatever the
            // outcome.
            if (isCertLogEnabled)
            {
                Messages.Log(ENUM_Log.verbose, DateTime.Now.ToString(@"o", CultureInfo.CurrentUICulture) + "\t" + Path.GetFileName(fileName) + "\t" + memberName +
                    "\t" + lineNumber + "\t" + nameof(Validate) + "\t" + nameof(ServerCertificate) + "\t" + "INF" + "\t" + (DateTime.Now.Ticks.ToString()).Substring(7) +
                    "\t" + "SSL_Errors: " + sslPolicyErrors.ToString() +
                    "\t" + "[Subject]: " + cert.Subject + " [Issuer]: " + cert.Issuer + " [Serial number]: " + cert.GetSerialNumberString() + " [Not Before]: " + cert.GetEffectiveDateString() +
                    " [Not After]: " + cert.GetExpirationDateString() + " [Thumbprint]: " + cert.GetCertHashString());
            }

            // A certificate with no policy errors is accepted before any settings are consulted.
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            // The warning is written only when the log switch setting is not 4 and certificate
            // logging is on.
            if (AppGlobalSettings.AppRegistryEntries.LogSwitch != 4 && isCertLogEnabled)
            {
                Messages.Log(ENUM_Log.warning, DateTime.Now.ToString(@"o", CultureInfo.CurrentUICulture) + "\t" + Path.GetFileName(fileName) + "\t" + memberName +
                    "\t" + lineNumber + "\t" + nameof(Validate) + "\t" + nameof(ServerCertificate) + "\t" + "WRN" + "\t"
                    + (DateTime.Now.Ticks.ToString()).Substring(7) + "\t" + "SSL_Errors: " + sslPolicyErrors.ToString() + "\t");
            }

            // sslPolicyErrors is compared as a whole value, so it must be exactly
            // RemoteCertificateNameMismatch. A mismatch combined with chain errors or a missing
            // certificate falls through and is rejected.
            if (AppGlobalSettings.AppRegistryEntries.AllowCertificateException && sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch && sslPolicyErrors != SslPolicyErrors.RemoteCertificateChainErrors)
            {
                try
                {
                    // A chain of a single element is rejected even when the exception setting is
                    // on.
                    if (chain.ChainElements.Count > 1)
                    {
                        var certstatus = "";
                        foreach (var chainElement in chain.ChainElements)
                        {
                            // A certificate whose issuer equals its subject is classed as
                            // self-signed.
                            var isSelfsigned = chainElement.Certificate.Issuer.Equals(chainElement.Certificate.Subject);
                            if (isSelfsigned)
                            {
                                certstatus += "Selfsigned ";
                            }
                            // The basic constraints extension tells whether the certificate may
                            // act as a CA. Together with the self-signed test this labels the
                            // element as root CA or intermediate CA.
                            var ext = chainElement.Certificate.Extensions["2.5.29.19"] as System.Security.Cryptography.X509Certificates.X509BasicConstraintsExtension;
                            if (ext != null && ext.CertificateAuthority)
                            {
                                if (!isSelfsigned)
                                {
                                    certstatus += "Intermediate CA ";
                                }
                                else
                                {
                                    certstatus += "Root CA ";
                                }
                            }
                            // An element that is neither self-signed nor a CA is labelled as the
                            // remote certificate.
                            if (certstatus.Length == 0)
                            {
                                certstatus = "Remote ";
                            }
                            certstatus += "certificate's thumprint: " + chainElement.Certificate.GetCertHashString() + " (Subject: " + chainElement.Certificate.Subject + ")";

                            // The label is reset only when it is logged.
                            if (!string.IsNullOrEmpty(certstatus) & isCertLogEnabled)
                            {
                                Messages.Log(ENUM_Log.info, DateTime.Now.ToString(@"o", CultureInfo.CurrentUICulture) + "\t" + Path.GetFileName(fileName) + "\t" + memberName +
                                    "\t" + lineNumber + "\t" + nameof(Validate) + "\t" + nameof(ServerCertificate) + "\t" + "INF" + "\t" + (DateTime.Now.Ticks.ToString()).Substring(7) + "\t" + certstatus);
                                certstatus = string.Empty;
                            }
                        }
                        // Reached after all elements have been listed: the name mismatch is
                        // accepted.
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    if (isCertLogEnabled)
                    {
                        Messages.Log(ENUM_Log.error, DateTime.Now.ToString(@"o", CultureInfo.CurrentUICulture) + "\t" + Path.GetFileName(fileName) + "\t" + memberName +
                        "\t" + lineNumber + "\t" + nameof(Validate) + "\t" + nameof(ServerCertificate) + "\t" + "ERR" + "\t" + (DateTime.Now.Ticks.ToString()).Substring(7) +
                        "\t" + "Errors: " + ex.Message + "\t");
                    }
                    // An exception while walking the chain rejects the certificate.
                    return isCertAccepted;
                }
            }

            return isCertAccepted;
        }
        #endregion
    }
}
