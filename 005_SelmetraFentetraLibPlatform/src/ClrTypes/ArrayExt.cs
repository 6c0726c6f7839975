/*
 * Converts whole arrays from one element type to another, and adds slicing and element-type
 * helpers for jagged arrays. ChangeType first looks in a table of whole-array converters, keyed by
 * exact source and destination array types and filled once by the static constructor. If none
 * matches, it dispatches on the destination element type: enum conversion, construction of class
 * instances, or per-element conversion that recurses into jagged arrays. Per-element conversion
 * uses Convert.ChangeType when the types are assignable and CustomChangeType otherwise. Any
 * failure during conversion surfaces as a NotSupportedException that wraps the cause.
 */
using Serilog;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes;

public static class ArrayExt
{
    private static readonly ILogger Log;
    /// <summary>
    /// The outer key is the exact source array type and the inner key the exact destination array
    /// type; only exact runtime types match, so an int[] entry is never used for an object[]
    /// source.
    /// </summary>
    private static readonly Dictionary<Type,Dictionary<Type, Func<Array, Array>>> CustomConverters = new();

    static ArrayExt()
    {
        Log = Serilog.Log.ForContext<Array>();
        // Filling the table here runs it once, before the first lookup can happen.
        InitCustomConverters();
    }

    private static void InitCustomConverters()
    {
        // The cast runs in the default unchecked context, so -1 becomes 4294967295 instead of
        // throwing.
        Add(typeof(int[]), typeof(uint[]), src =>
        {
            var arr = (int[])src;
            var dst = new uint[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                dst[i] = (uint)arr[i];
            }
            return dst;
        });

        // Each long is taken as a DateTime tick count marked Utc, so 0 maps to DateTime.MinValue,
        // and a value outside the DateTime range throws.
        Add(typeof(long[]), typeof(DateTime[]), src =>
        {
            var arr = (long[])src;
            var dst = new DateTime[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                dst[i] = new DateTime(arr[i], DateTimeKind.Utc);
            }
            return dst;
        });

        Add(typeof(short[]), typeof(ushort[]), src =>
        {
            var arr = (short[])src;
            var dst = new ushort[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                dst[i] = (ushort)arr[i];
            }
            return dst;
        });

        // int, uint and long convert implicitly to float, which keeps 24 significant bits, so
        // 16777217 is stored as 16777216.
        Add(typeof(int[]), typeof(float[]), src =>
        {
            var arr = (int[])src;
            var dst = new float[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                dst[i] = arr[i];
            }
            return dst;
        });

        Add(typeof(uint[]), typeof(float[]), src =>
        {
            var arr = (uint[])src;
            var dst = new float[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                dst[i] = arr[i];
            }
            return dst;
        });

        Add(typeof(long[]), typeof(float[]), src =>
        {
            var arr = (long[])src;
            var dst = new float[arr.Length];
            for (var i = 0; i < arr.Length; i++)
            {
                dst[i] = arr[i];
            }
            return dst;
        });
    }

    /// <summary>
    /// Registering the same source and destination pair twice throws ArgumentException, because
    /// Dictionary.Add rejects duplicate keys.
    /// </summary>
    private static void Add(Type srcType, Type dstType, Func<Array, Array> fn)
    {
        if (!CustomConverters.TryGetValue(srcType, out var dict))
        {
            dict = new Dictionary<Type, Func<Array, Array>>();
            CustomConverters.Add(srcType, dict);
        }
        dict.Add(dstType, fn);
    }

    private static bool TryGetCustomConverter(Type srcType, Type dstType, out Func<Array,Array>? fn)
    {
        if (CustomConverters.TryGetValue(srcType, out var dict) &&
            dict.TryGetValue(dstType, out fn))
        {
            return true;
        }
        fn = null;
        return false;
    }

    /// <summary>
    /// dstType must be an array type, and its element type drives the choice below. Example: int[]
    /// {3} to double[] finds no table entry, and double is not assignable from int, so
    /// CustomChangeType falls through to Convert.ChangeType and yields {3.0}.
    /// </summary>
    public static Array ChangeType(this Array src, Type dstType)
    {
        try
        {
            if (src == null) return null!;
            var srcType = src.GetType();
            // An identical type returns the input instance itself, not a copy.
            if (srcType == dstType) return src;
            if (TryGetCustomConverter(srcType, dstType, out var fn))
            {
                return fn!(src);
            }
            // A non-array dstType has no element type and fails here, and the catch reports it as
            // NotSupportedException.
            var dstElementType = dstType.GetElementType()
                                 ?? throw new NotImplementedException("dst element type is null");

            if (dstElementType.IsEnum) return ConvertEnum(src, dstElementType);
            // Reference-type elements other than nested arrays are built by calling a one-argument
            // constructor for each value.
            if (dstElementType.IsClass && !dstElementType.IsArray) return ConvertClass(src, dstElementType);

            var srcElementType = srcType.GetElementType()!;
            var dstArray = Array.CreateInstance(dstElementType, src.Length);
            for (int i = 0; i < src.Length; i++)
            {
                var srcValue = src.GetValue(i);
                // Nested arrays convert row by row through this same method, so int[][] to
                // float[][] uses the int[] to float[] table entry for each row.
                var dstValue = dstElementType.IsArray
                    ? ChangeType((Array)srcValue!, dstElementType)                           // multidimensional
                    : dstElementType.IsAssignableFrom(srcElementType)
                        ? Convert.ChangeType(srcValue, dstElementType)                       // framework-es
                        : CustomChangeType(srcValue!, dstElementType);                       // special types

                dstArray.SetValue(dstValue, i);
            }

            return dstArray;
        }
        catch (Exception e)
        {
            throw new NotSupportedException($"cannot convert from {src.GetType()} to dst type {dstType}", e);
        }
    }

    /// <summary>
    /// The explicit casts run unchecked and keep the low bits, so short -1 becomes ushort 65535 and
    /// long becomes uint by truncation. Other primitive pairs go through Convert.ChangeType, which
    /// throws OverflowException when a value does not fit.
    /// </summary>
    private static object CustomChangeType(object srcValue, Type dstType)
    {
        var srcType = srcValue.GetType();
        if (srcType == typeof(int) && dstType == typeof(uint)) return (uint)(int)srcValue;
        if (srcType == typeof(uint) && dstType == typeof(int)) return (int)(uint)srcValue;
        if (srcType == typeof(short) && dstType == typeof(ushort)) return (ushort)(short)srcValue;
        if (srcType == typeof(ushort) && dstType == typeof(short)) return (short)(ushort)srcValue;
        if (srcType == typeof(long) && dstType == typeof(uint)) return (uint)(long)srcValue;
        if (srcType.IsPrimitive && dstType.IsPrimitive) return Convert.ChangeType(srcValue, dstType);

        throw new NotSupportedException($"don't know how to convert {srcType} to {dstType}");
    }

    /// <summary>
    /// Example: int[][] returns int. A rectangular int[,], a one-level int[] or an int[][][] has no
    /// plain element type two levels down and throws.
    /// </summary>
    public static Type GetElementType2D(this Array array)
    {
        var elemType = array.GetType().GetElementType();
        if (elemType != null && elemType.IsArray)
        {
            var allocType = elemType.GetElementType();
            if (allocType != null && !allocType.IsArray)
            {
                return allocType;
            }
        }
        throw new Exception("two dimensional array expected");
    }

    /// <summary>
    /// Enum.ToObject boxes each value as the enum, and the boxed values are then copied into an
    /// array of the enum type; only long[], int[] and short[] sources are accepted.
    /// </summary>
    private static Array ConvertEnum(Array sourceArray, Type destinationType)
    {
        if (sourceArray is long[] sourceArrayTypeLong) return ToTypedArray(Array.ConvertAll(sourceArrayTypeLong, value => Enum.ToObject(destinationType, value)), destinationType);
        if (sourceArray is int[] sourceArrayTypeInt) return ToTypedArray(Array.ConvertAll(sourceArrayTypeInt, value => Enum.ToObject(destinationType, value)), destinationType);
        if (sourceArray is short[] sourceArrayTypeShort) return ToTypedArray(Array.ConvertAll(sourceArrayTypeShort, value => Enum.ToObject(destinationType, value)), destinationType);
        throw new NotImplementedException($"Don't know how to convert from {sourceArray} to {destinationType}");
    }

    /// <summary>
    /// Each boxed value is passed to a constructor of destinationType, so one that accepts that
    /// value must exist, otherwise Activator throws.
    /// </summary>
    private static Array ConvertClass(Array sourceArray, Type destinationType)
    {
        if (sourceArray is long[] sourceArrayTypeLong) return ToTypedArray(Array.ConvertAll(sourceArrayTypeLong, value => Activator.CreateInstance(destinationType, value)), destinationType);
        if (sourceArray is int[] sourceArrayTypeInt) return ToTypedArray(Array.ConvertAll(sourceArrayTypeInt, value => Activator.CreateInstance(destinationType, value)), destinationType);
        if (sourceArray is short[] sourceArrayTypeShort) return ToTypedArray(Array.ConvertAll(sourceArrayTypeShort, value => Activator.CreateInstance(destinationType, value)), destinationType);
        throw new NotImplementedException($"Don't know how to convert from {sourceArray} to {destinationType}");
    }

    /// <summary>
    /// Array.Copy from object?[] into the typed array unboxes or casts each element, and throws if
    /// an element does not fit elementType.
    /// </summary>
    private static Array ToTypedArray(object?[] values, Type elementType)
    {
        var result = Array.CreateInstance(elementType, values.Length);
        Array.Copy(values, result, values.Length);
        return result;
    }

    /// <summary>
    /// When the range starts at 0 and count covers the whole array, the same instance is returned,
    /// not a copy. Otherwise the result's element type is the runtime type of element 0, so that
    /// element must be non-null; an object[] holding strings yields a string[].
    /// </summary>
    public static Array SubArray(this Array array, int sourceIndex, int count)
    {
        if (sourceIndex == 0 && array.Length <= count) return array;
        var dest = Array.CreateInstance(array.GetValue(0)!.GetType(), count);
        Array.Copy(array, sourceIndex, dest, 0, count);
        return dest;
    }
}
