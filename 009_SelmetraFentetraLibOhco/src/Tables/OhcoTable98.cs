/*
 * Storage settings, 12 bytes packed: the measurement start time, a storage mode word, then two
 * padding bytes. The accessors map a zero time to default(DateTime) and cast the mode unchecked.
 */
using System;
using System.Runtime.InteropServices;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable98 : DefaultTableSerializer, IStorageSettingsTable
{
    public OhcoTableId Id => OhcoTableId.StorageSettings;

    public OhcoTimestamp measurement_start_time;
    public ushort storage_mode;
    public ushort padding;

    public DateTime MeasurementStartTime => measurement_start_time.AsDateTime;
    public StorageMode StorageMode => (StorageMode)storage_mode;
}
