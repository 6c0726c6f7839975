/*
 * Methods report a selective download's span, table count, size, lost records and table type.
 */
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public interface ISelectiveDownloadInfoTable // 118
	:
	IOhcoTable
{
	OhcoTimestamp	Begin();
	OhcoTimestamp	End();
	uint			TblCount();
	ulong			DataSize();
	ulong			LostRecords();
	OhcoTableId		TblType();
}
