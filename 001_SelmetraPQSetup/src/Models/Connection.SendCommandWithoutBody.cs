using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Selmetra.PQSetup.Models
{
    public partial class Connection
    {
        /// <summary>
        /// Sends a versioned command without a body (e.g. a GET), as JSON. The caller info comes
        /// first after the method so a string third argument still selects the overload with a
        /// body.
        /// </summary>
        internal Task<ConnectionCommandResult> SendCommand(
            string command,
            ENUM_HttpMethod httpMethod,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "")
        {
            return SendCommand(command, httpMethod, null, ENUM_ContentType.JSON, false, memberName, fileName, lineNumber);
        }
    }
}
