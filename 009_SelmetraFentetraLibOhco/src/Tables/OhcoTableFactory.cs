using System;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Makes a table object for an id: the class named OhcoTable{number} in this namespace.
/// </summary>
public static class OhcoTableFactory
{
	public static bool TryCreateTable(OhcoTableId id, out IOhcoTable table)
	{
		var type = typeof(OhcoTableFactory).Assembly.GetType($"{typeof(OhcoTableFactory).Namespace}.OhcoTable{(ushort)id}");
		table = type != null && typeof(IOhcoTable).IsAssignableFrom(type)
			? (IOhcoTable)Activator.CreateInstance(type)
			: null;
		return table != null;
	}
}
