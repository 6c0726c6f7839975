namespace Selmetra.PQSetup.Helpers.Instrument.Ohco
{
    /// <summary>
    /// Ohco message types used by the discovery; CmdIdentify is the Ohco whoami message (21).
    /// </summary>
    internal enum EnumMessageType : ushort
    {
        CmdIdentify = 21
    }

    /// <summary>
    /// Order of the string tables in a whoami reply.
    /// </summary>
    internal enum EnumWhoAmI
    {
        Type = 0,
        Name = 1
    }
}
