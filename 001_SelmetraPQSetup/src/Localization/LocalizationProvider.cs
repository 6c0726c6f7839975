/*
 * Looks up localized values with the key "<calling assembly name>:Resources:<key>". The calling
 * assembly decides which resource set is searched.
 */
using System.Reflection;
using WPFLocalizeExtension.Extensions;

namespace Selmetra.PQSetup.Localization
{
    public static class LocalizationProvider
    {
        public static string GetString(string key)
        {
            return LocExtension.GetLocalizedValue<string>(Assembly.GetCallingAssembly().GetName().Name + ":Resources:" + key);
        }

        public static T GetLocalizedValue<T>(string key)
        {
            return LocExtension.GetLocalizedValue<T>(Assembly.GetCallingAssembly().GetName().Name + ":Resources:" + key);
        }
    }
}
