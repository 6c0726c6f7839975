using System.Linq;
using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Messages;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.CommonInterfaces.InstrumentCommunication;

/// <summary>
///     Identification information of an instrument
/// </summary>
public class WhoamiRsp(OhcoMsgWhoami msg, IOhcoTable[] tables)
{
    /// <summary>
    ///     Identification message instrument would replay on WHO_AM_I message
    /// </summary>
    public readonly OhcoMsgWhoami Msg = msg;

    /// <summary>
    ///     Additional tables in casa identification could not be completed
    /// </summary>
    public readonly IOhcoTable[] Tables = tables;

    /// <summary>
    /// Always taken from the whoami message itself, so it is available even when no extra tables
    /// were returned.
    /// </summary>
    public string SerialNumber => Msg.SerialNumber;

    /// <summary>
    /// SingleOrDefault gives null when the table is absent, but throws if Tables holds more than
    /// one OhcoTable16.
    /// </summary>
    public string UnitName => Tables.OfType<OhcoTable16>().SingleOrDefault()?.UnitName;

    /// <summary>
    /// Same rule as UnitName: null when OhcoTable79 is missing, an exception when it appears twice.
    /// </summary>
    public string UserUnitName =>
        Tables.OfType<OhcoTable79>().SingleOrDefault()?.UserUnitName;

    public ushort PasswordRequired => Msg.PasswordRequired;

    /// <summary>
    ///     Short label with some identification
    ///     information suitable to be used in logs.
    /// </summary>
    /// <returns>Short log label</returns>
    public string GetLogLabel()
    {
        // A null UnitName concatenates as empty, giving a label with a leading space.
        var unit = UnitName + " " + Msg.SerialNumber;
        // The user-given name is appended in parentheses only when it is present, e.g. "Unit 123
        // (Site)".
        if (!string.IsNullOrEmpty(UserUnitName))
        {
            unit += $" ({UserUnitName})";
        }

        return unit;
    }
}
