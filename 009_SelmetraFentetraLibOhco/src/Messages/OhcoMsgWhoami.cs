namespace Selmetra.Fentetra.Lib.Ohco.Messages;

/// <summary>
/// An instrument's answer to the identify request.
/// </summary>
public class OhcoMsgWhoami
{
	public string SerialNumber { get; set; }

	/// <summary>
	/// Non-zero when the instrument asks for a password.
	/// </summary>
	public ushort PasswordRequired { get; set; }
}
