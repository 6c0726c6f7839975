namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// One decoded Ohco table; its public fields, in declaration order, are the record layout.
/// </summary>
public interface IOhcoTable
{
	OhcoTableId Id { get; }

	int GetSize();
}
