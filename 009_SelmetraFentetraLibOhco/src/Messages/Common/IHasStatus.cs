namespace Selmetra.Fentetra.Lib.Ohco.Messages.Common;

/// <summary>
/// A message that carries an instrument status; ThrowIfNotOk checks it.
/// </summary>
public interface IHasStatus
{
	OhcoStatus Status { get; }
}
