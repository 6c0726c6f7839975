/*
 * Base for nested groups of parallel arrays that map to many Parquet columns. Both walks go
 * through the public fields in reflection order, descending into nested groups and group arrays.
 * This keeps the arrays from GetData lined up one for one with the definitions from
 * GetColumnDefinitions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public abstract class ColumnGroup
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public IEnumerable<Array> GetData()
	{
		foreach (var field in GetType().GetFields())
		{
			var fieldValue = field.GetValue(this);
			if (fieldValue is ColumnGroup columnGroup)
			{
				foreach (var fieldVal in columnGroup.GetData())
				{
					yield return fieldVal;
				}
			}
			else if (fieldValue is ColumnGroup[] columnGroups)
			{
				foreach(var grp in columnGroups)
				{
					foreach (var fieldVal in grp.GetData())
					{
						yield return fieldVal;
					}
				}
			}
			else
			{
				// Any other public field value is cast to Array; a non-array value throws here.
				yield return (Array)fieldValue;
			}
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public IEnumerable<ColumnDefinition> GetColumnDefinitions(FieldInfo columnizerField)
	{
		return GetColumnDefinitions(
			columnizerField,
			columnizerField.Name
		);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private IEnumerable<ColumnDefinition> GetColumnDefinitions(
		FieldInfo columnizerField,
		string columnNamePrefix
	)
	{
		foreach (var field in GetType().GetFields())
		{
			// Names join levels with "_", and each item of a group array gets its index appended.
			// A columnizer field g of type H11XColumns yields g_h0_min, g_h0_max, g_h0_avg,
			// g_h1_min and so on.
			var columnName = columnNamePrefix + "_" + field.Name;

			var fieldValue = field.GetValue(this);

			switch (fieldValue)
			{
				case ColumnGroup columnGroup:
				{
					foreach (var columnDefinition in columnGroup.GetColumnDefinitions(columnizerField,
						          columnName))
					{
						yield return columnDefinition;
					}

					break;
				}

				// for member arrays - append index to column name
				case ColumnGroup[] groups:
				{
					for (var idx = 0; idx < groups.Length; idx++)
					{
						foreach (var columnDefinition in groups[idx]
							         .GetColumnDefinitions(
								         columnizerField, $"{columnName}{idx}"))
						{
							yield return columnDefinition;
						}
					}

					break;
				}
				default:
				{
					yield return new ColumnDefinition(
						field,
						columnName
					);
					break;
				}
			}
		}
	}
}
