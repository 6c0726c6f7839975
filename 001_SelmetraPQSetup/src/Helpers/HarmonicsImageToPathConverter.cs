/*
 * Builds a pack URI under Images/Harmonics in the entry assembly; an empty name returns empty, and
 * null is not treated as empty.
 */
using System.Reflection;

namespace Selmetra.PQSetup.Helpers
{
    public class HarmonicsImageToPathConverter
    {
        public static string Convert(string value)
        {
            if (value == "")
                return "";
            AssemblyName asmEntry = Assembly.GetEntryAssembly().GetName();
            return "pack://application:,,,/" + asmEntry.Name + ";component/Images/Harmonics/" + value;
        }
    }
}
