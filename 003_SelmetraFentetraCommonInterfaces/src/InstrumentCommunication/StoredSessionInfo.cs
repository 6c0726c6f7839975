/*
 * Plain data holder describing one stored session, with public settable properties and no
 * validation or logic of its own.
 */
using System;
using Selmetra.Fentetra.Lib.Units;

namespace Selmetra.Fentetra.CommonInterfaces.InstrumentCommunication
{
    /// <summary>
    /// Defines information that describes a Stored Session.
    /// </summary>
public class StoredSessionInfo
	{

		/// <summary>
		/// Sets nothing, so numbers start at zero, strings at null and both DateTime values at
		/// DateTime.MinValue until a caller assigns them.
		/// </summary>
		public StoredSessionInfo()
		{

		}

		public ushort StudyType { get; set; }

		public ushort StorageMode { get; set; }
		
		public string SessionName { get; set; }

		public string SessionUuid { get; set; }

		public String Description { get; set; }

		public UInt64 SessionSize { get; set; }

		public DateTime SessionStart { get; set; }

		public DateTime SessionEnd { get; set; }

		public UInt16 SessionState { get; set; }

		public UInt32 SessionHandle { get; set; }
	}
}
