using System;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Recording settings of a session.
/// </summary>
/// <remarks>
/// Table id = 98
/// </remarks>
public interface IStorageSettingsTable
	:
	IOhcoTable
{
	/// <summary>
	/// Backs table id 98, StorageSettings, which holds only a start time and a storage mode.
	/// </summary>
	DateTime	MeasurementStartTime { get; }
	StorageMode StorageMode { get; }
}
