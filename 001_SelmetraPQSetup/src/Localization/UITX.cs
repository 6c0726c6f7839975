namespace Selmetra.PQSetup.Localization
{
    /// <summary>
    /// Names of resource keys, used through nameof so a misspelt key does not compile. Each
    /// returns the text of its key.
    /// </summary>
    internal static class UITX
    {
        public static string ERR_unknown => LocalizationProvider.GetString(nameof(ERR_unknown));
        public static string TXT_Aux => LocalizationProvider.GetString(nameof(TXT_Aux));
        public static string TXT_Unknown => LocalizationProvider.GetString(nameof(TXT_Unknown));
        public static string WCAP_GetAuxProbes => LocalizationProvider.GetString(nameof(WCAP_GetAuxProbes));
        public static string WCAP_SendAuxProbes => LocalizationProvider.GetString(nameof(WCAP_SendAuxProbes));
    }
}
