namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public static class OhcoTableKindExt
{
	/// <summary>
	/// Big (Data): tables that carry measured rows and have a columnizer; the reader's Filter applies
	/// to them only. Small (Meta): settings, versions and other session description. Final: FIN.
	/// Trailer: the selective download summary. Ids with no table class are Unknown.
	/// </summary>
	public static OhcoTableKind Kind(this OhcoTableId id) => (ushort)id switch
	{
		64 or 65 or 69 or 70 or 71 or 73 or 74 or 75 or 80 or 81 or 82 or 83 or 84 or 87 or 88 or 89
			or 91 or 99 or 100 or 102 or (>= 104 and <= 112) or (>= 114 and <= 117) or 119 or 122
			=> OhcoTableKind.Big,
		16 or (>= 37 and <= 45) or 47 or 63 or 67 or 72 or 76 or 77 or 78 or 79 or 85 or 86 or 92 or 98
			or 101 or 113 or 120
			=> OhcoTableKind.Small,
		49 => OhcoTableKind.Final,
		118 => OhcoTableKind.Trailer,
		_ => OhcoTableKind.Unknown
	};
}
