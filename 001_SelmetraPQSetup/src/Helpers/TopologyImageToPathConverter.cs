/*
 * Builds a pack URI under Images/Topology in the entry assembly; an empty name returns empty, and
 * null is not treated as empty.
 */
using System.Reflection;

namespace Selmetra.PQSetup.Helpers
{
    public class TopologyImageToPathConverter
    {
        public static string Convert(string value)
        {
            if (value == "")
                return "";
            AssemblyName asmEntry = Assembly.GetEntryAssembly().GetName();
            return "pack://application:,,,/" + asmEntry.Name + ";component/Images/Topology/" + value;
        }
    }
}
