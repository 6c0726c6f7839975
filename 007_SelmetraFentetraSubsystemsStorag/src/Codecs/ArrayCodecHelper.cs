/*
 * Flattens jagged per-row arrays into one Parquet column and rebuilds them on read. CreateColumn
 * pairs the flat values from GetFlatValues with repetition levels from GetRepetitionLevels.
 * ParseColumn uses AllocArray to size each row from those levels, then fills the rows from the
 * flat values in order. Both directions keep one level per flat value, so an empty row is written
 * as a single null and read back as an empty array.
 */
using Parquet.Data;
using Parquet.Schema;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public class ArrayCodecHelper
    {
        /// <summary>
        /// Emits 0 to start each row and 1 for every further element, so an empty row still gets
        /// one 0 to match its single null value; rows [a,b,c], [], [d] give levels 0,1,1,0,0.
        /// </summary>
        public static int[] GetRepetitionLevels<T>(T[][] array)
        {
            List<int> list = new List<int>();

            foreach (T[] subarray in array)
            {
                list.Add(0); // row
                for (int i = 1; i < subarray.Length; i++)
                {
                    list.Add(1); // item
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Serialize array to Parquet by flattening and marshalling array elements 
        /// (not the arrays themselves as Parquet columns can't contain arrays) to null when array length is zero.
        /// </summary>
        public static TParquet?[] GetFlatValues<TOhco, TParquet>(TOhco[][] array, Func<TOhco, TParquet> convert)
            where TParquet : struct
        {
            List<TParquet?> list = new List<TParquet?>();

            foreach (TOhco[] subarray in array)
            {
                if (subarray.Length == 0) // support null for array length zero
                {
                    list.Add(null);
                }
                else
                {
                    list.AddRange(subarray.Select(element => (TParquet?)convert(element)));
                }
            }

            return list.ToArray();
        }

        public static DataColumn CreateColumn<TOhco, TParquet>(DataField field, TOhco[][] data, Func<TOhco, TParquet> convert)
            where TParquet : struct
        {
            // Values and levels line up index for index, which is what lets DataColumn tell where
            // each row ends.
            TParquet?[] values = GetFlatValues(data, convert);

            // generate levels array
            int[] repetitionLevels = GetRepetitionLevels(data);

            // create column
            return new DataColumn(field, values, repetitionLevels);
        }

        /// <summary>
        /// Rebuilds row lengths by counting each 0 plus the 1s after it; levels 0,1,1,0,0 give
        /// lengths 3,1,1. A level above 1 would mean nested arrays and throws.
        /// </summary>
        public static T[][] AllocArray<T>(long rows, int[] repetitionLevels)
        {
            T[][] allocated = new T[rows][];

            int level1 = 0;
            int level2 = 0;

            foreach (int level in repetitionLevels)
            {
                switch (level)
                {
                    case 0:
                        // The first 0 has no row before it, so nothing is allocated until the next
                        // row starts.
                        if (level2 > 0) // alloc row
                            allocated[level1++] = new T[level2];
                        level2 = 1;
                        break;

                    case 1:
                        level2++;
                        break;

                    default:
                        throw new Exception(string.Format("level {0} out of range", level));
                }
            }

            // The last row has no 0 after it, so it is allocated here.
            if (level2 > 0)
                allocated[level1] = new T[level2];

            return allocated;
        }

        public static TOhco[][] ParseColumn<TOhco, TParquet>(
            long rows, DataColumn column, Func<TParquet, TOhco> convert)
            where TParquet : struct
        {
            TOhco[][] allocated = AllocArray<TOhco>(rows, column.RepetitionLevels);

            // The cast requires the column to hold nullable values, which every ArrayCodec
            // subclass here declares.
            TParquet?[] data = (TParquet?[])column.Data;

            int dataPointer = 0;

            for (int level1 = 0; level1 < allocated.Length; level1++)
            {
                TOhco[] subarray = allocated[level1];

                for (int level2 = 0; level2 < subarray.Length; level2++)
                {
                    TParquet? value = data[dataPointer++];

                    // A null only comes from an empty row, which AllocArray sized as one element,
                    // so the whole row is swapped for an empty array.
                    if (value == null) // special case: array value is null
                    {
                        allocated[level1] = Array.Empty<TOhco>();
                    }
                    else
                    {
                        subarray[level2] = convert(value.Value);
                    }
                }
            }

            return allocated;
        }
    }
}
