namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// A table filled by layout whose payload may be shorter or longer than its layout, so the reader
/// skips the exact size check: missing bytes read as zeros, extra bytes are skipped.
/// </summary>
public interface IVariableOhcoTable : IOhcoTable
{
}
