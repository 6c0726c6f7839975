/*
 * Converts whole arrays from one element type to another by trying paths in a fixed order: first a
 * registered whole-array converter looked up by source and destination array type, then enum or
 * class targets built from long, int or short sources, then a per-element loop that recurses into
 * jagged arrays and falls back on a small set of primitive casts. The converter table is filled
 * once by the static constructor and only read after that. Any failure inside ChangeType is
 * rethrown as NotSupportedException wrapping the cause. It also provides the leaf element type of
 * a jagged array and copies of array ranges.
 */
using System;
using System.Collections.Generic;
using Serilog;
namespace Selmetra.Fentetra.Lib.ClrTypeHelper;

public static class ArrayExt
{

    static readonly ILogger Log = Serilog.Log.ForContext(typeof(Array));
    /// <summary>
    /// The outer key is the source array type and the inner key the destination array type, so
    /// int[] maps to entries for uint[] and float[]; only Add writes to it, during static
    /// initialization.
    /// </summary>
    private static Dictionary<Type, Dictionary<Type, Func<Array, Array>>> CustomConverters = new();


    /// <summary>
    /// A null input gives null, and an input whose runtime type already equals dstType comes back
    /// as the same instance, so callers can't rely on getting a copy.
    /// </summary>
    public static Array ChangeType(this Array src, Type dstType)
    {
        try
        {
            if (src == null) return null;


            var srcType = src.GetType();
            if (srcType == dstType) return src;
            // try custom converter
            if (TryGetCustomConverter(srcType, dstType, out var fn))
            {
                // A registered converter takes precedence over every generic path below, e.g.
                // long[] to DateTime[] reads each value as UTC ticks instead of going through
                // Convert.
                return fn(src);
            }


            // target array element type:
            var dstElemType = dstType.GetElementType() ?? throw new NotImplementedException("dst element type is null");

            // caution some int32 >2^31, get into trouble
            // special cases:

            if (dstElemType.IsEnum)
            {
                // Only long[], int[] and short[] sources are accepted here; any other source
                // throws, and the catch below wraps that error.
                return ConvertEnum(src, dstElemType);
            }

            // classes do have a target int constructor
            if (dstElemType.IsClass && !dstElemType.IsArray)
            {
                // Any reference element type but an array lands here, including string, so it needs a
                // constructor taking the source integer type.
                return ConvertClass(src, dstElemType);
            }

            var srcElemType = srcType.GetElementType();

            // The output keeps the source length, and GetValue(i) takes a single index, so the
            // source must be one-dimensional.
            var dstArray = Array.CreateInstance(dstElemType, src.Length);
            for (var i = 0; i < src.Length; i++)
            {
                object srcValue = src.GetValue(i);
                object dstValue;

                if (dstElemType.IsArray)
                {
                    // For jagged arrays each inner array is converted recursively with the inner
                    // destination type, e.g. int[][] to uint[][] sends each int[] through the
                    // registered int[] to uint[] converter; a null inner array stays null.
                    dstValue = ChangeType((Array)srcValue, dstElemType);
                }
                else
                {
                    // check if is assignable
                   
                    if (dstElemType.IsAssignableFrom(srcElemType))
                    {
                        dstValue = Convert.ChangeType(srcValue, dstElemType);
                    }
                    else
                    {
                        // Non-assignable pairs, such as int elements into a ushort array, go to
                        // the fallback casts.
                        dstValue = CustomChangeType(srcValue, dstElemType);
                    }
                }

                dstArray.SetValue(dstValue, i);
            }

            return dstArray;
        }
        catch (Exception exception)
        {
            // Nested ChangeType calls also wrap their failures, so a jagged conversion that fails
            // deep inside yields a chain of NotSupportedExceptions.
            throw new NotSupportedException($"cannot convert from {src.GetType()} to dst type {dstType}", exception);
        }
    }
    /// <summary>
    /// Per-element fallback: same-width signed and unsigned pairs are reinterpreted in the default
    /// unchecked context, e.g. int -1 becomes uint 4294967295 and ushort 65535 becomes short -1,
    /// and long to uint keeps the low 32 bits.
    /// </summary>
    private static object CustomChangeType(object srcValue, Type dstType)
    {
        var srcType = srcValue.GetType();
        if (srcType == typeof(int) && dstType == typeof(uint))
        {
            return (uint)(int)srcValue;
        }

        if (srcType == typeof(uint) && dstType == typeof(int))
        {
            return (int)(uint)srcValue;
        }


        if (srcType == typeof(short) && dstType == typeof(ushort))
        {
            return (ushort)(short)srcValue;
        }

        if (srcType == typeof(ushort) && dstType == typeof(short))
        {
            return (short)(ushort)srcValue;
        }

        // case from PTR timestamp:
        if (srcType == typeof(long) && dstType == typeof(uint))
        {
            return (uint)(long)srcValue;
        }

        // Other primitive pairs go through Convert.ChangeType, which checks the range: int 300 to
        // byte throws OverflowException, while int 3 to double gives 3.0.
        if (srcType.IsPrimitive && dstType.IsPrimitive)
        {
            return Convert.ChangeType(srcValue, dstType);
        }

        throw new NotSupportedException($"don't know how to convert {srcType} to {dstType}");
    }

    /// <summary>
    /// Accepts exactly one level of nesting: int[][] yields int, while int[], int[,] and int[][][]
    /// all throw.
    /// </summary>
    public static Type GetElementType2D(this Array array)
    {
        var type = array.GetType().GetElementType();
        if (type!=null && type.IsArray)
        {
            var elementType =  type.GetElementType();
            if (elementType != null && !elementType.IsArray)
            {
                return elementType;
            }
        }

        throw new Exception("two dimensional array expected");
    }

    /// <summary>
    /// Enum.ToObject keeps the numeric value even when no enum member defines it; ConvertAll yields
    /// boxed enums in an object[], which ToTypedArray then copies into a real enum array.
    /// </summary>
    private static Array ConvertEnum(Array sourceArray, Type destinationType)
    {
        if (sourceArray is long[] sourceArrayTypeLong)
        {

            return ToTypedArray(Array.ConvertAll(sourceArrayTypeLong,
                value => Enum.ToObject(destinationType, value)), destinationType);
        }

        if (sourceArray is int[] sourceArrayTypeInt)
        {
            return ToTypedArray(Array.ConvertAll(sourceArrayTypeInt,
                value => Enum.ToObject(destinationType, value)), destinationType);
        }

        if (sourceArray is short[] sourceArrayTypeShort)
        {
            return ToTypedArray(Array.ConvertAll(sourceArrayTypeShort,
                value => Enum.ToObject(destinationType, value)), destinationType);
        }

        throw new NotImplementedException(
            $"Don't know how to convert from {sourceArray} to {destinationType}");
    }

    /// <summary>
    /// Calls Activator.CreateInstance once per element, passing the boxed source integer as the
    /// only constructor argument.
    /// </summary>
    private static Array ConvertClass(Array sourceArray, Type destinationType)
    {
        if (sourceArray is long[] sourceArrayTypeLong)
        {
            return ToTypedArray(Array.ConvertAll(sourceArrayTypeLong,
                value => Activator.CreateInstance(destinationType, value)), destinationType);
        }

        if (sourceArray is int[] sourceArrayTypeInt)
        {
            return ToTypedArray(Array.ConvertAll(sourceArrayTypeInt,
                value => Activator.CreateInstance(destinationType, value)), destinationType);
        }

        if (sourceArray is short[] sourceArrayTypeShort)
        {
            return ToTypedArray(Array.ConvertAll(sourceArrayTypeShort,
                value => Activator.CreateInstance(destinationType, value)), destinationType);
        }

        throw new NotImplementedException(
            $"Don't know how to convert from {sourceArray} to {destinationType}");
    }


    /// <summary>
    /// Array.Copy unboxes or casts each object into the typed array and throws InvalidCastException
    /// if any element does not match elementType.
    /// </summary>
    private static Array ToTypedArray(object[] values, Type elementType)
    {
        var result = Array.CreateInstance(elementType, values.Length);
        Array.Copy(values, result, values.Length);
        return result;
    }

    /// <summary>
    /// Each source and destination pair may be registered only once, because Add relies on
    /// Dictionary.Add.
    /// </summary>
    private static void InitCustomConverters()
    {
        // from int[] to uint[]
        Add(typeof(int[]), typeof(uint[]), src =>
        {
            var s = (int[])src;
            var values = new uint[s.Length];
            for (var i = 0; i < s.Length; i++)
            {
                // Uses an unchecked reinterpretation, so -1 becomes 4294967295 and does not throw.
                values[i] = (uint)s[i];
            }

            return values;
        });

        // from long[] ticks to DateTime[]
        Add(typeof(long[]), typeof(DateTime[]), src =>
        {
            var s = (long[])src;
            var values = new DateTime[s.Length];
            for (var i = 0; i < s.Length; i++)
            {
                // Each long is a tick count from DateTime.MinValue; a negative or too large value
                // throws ArgumentOutOfRangeException, which ChangeType then wraps.
                values[i] = new DateTime(s[i], DateTimeKind.Utc);

            }

            return values;
        });

        // from short[] to ushort[]
        Add(typeof(short[]), typeof(ushort[]), src =>
        {
            var s = (short[])src;
            var values = new ushort[s.Length];
            for (var i = 0; i < s.Length; i++)
            {
                values[i] = (ushort)s[i];
            }

            return values;
        });

        // from int[] to float[]
        Add(typeof(int[]), typeof(float[]), src =>
        {
            var s = (int[])src;
            var values = new float[s.Length];
            for (var i = 0; i < s.Length; i++)
            {
                // An int is widened to float without a check, and values above 2^24 can lose
                // precision, e.g. 16777217 is stored as 16777216.
                values[i] = s[i];
            }

            return values;
        });

        // from uint[] to float[]
        Add(typeof(uint[]), typeof(float[]), src =>
        {
            var s = (uint[])src;
            var values = new float[s.Length];
            for (var i = 0; i < s.Length; i++)
            {
                values[i] = s[i];
            }

            return values;
        });

        // from long[] to float[]
        Add(typeof(long[]), typeof(float[]), src =>
        {
            var s = (long[])src;
            var values = new float[s.Length];
            for (var i = 0; i < s.Length; i++)
            {
                // Very large longs are rounded to the nearest float, so they lose their low
                // digits.
                values[i] = s[i];
            }

            return values;
        });


    }

    /// <summary>
    /// Running this in the static constructor fills the table before any ChangeType call can read
    /// it.
    /// </summary>
    static ArrayExt()
    {
        InitCustomConverters();
    }

    private static void Add(Type srcType, Type dstType, Func<Array, Array> fn)
    {
        Dictionary<Type, Func<Array,Array>> dict;
        if (!CustomConverters.TryGetValue(srcType, out dict))
        {
            dict = new Dictionary<Type, Func<Array, Array>>();
            CustomConverters.Add(srcType, dict);
        }

        dict.Add(dstType, fn);
    }

    private static bool TryGetCustomConverter(Type srcType, Type dstType, out Func<Array, Array> fn)
    {
        if (CustomConverters.TryGetValue(srcType, out var dict))
        {
            if (dict.TryGetValue(dstType, out fn))
            {
                return true;
            }
        }

        // The out parameter must be assigned on the false path too.
        fn = null;
        return false;
    }

    /// <summary>
    /// When the range starts at 0 and count covers the whole array, the original instance is
    /// returned rather than a copy; this also covers an empty array with sourceIndex 0.
    /// </summary>
    public static Array SubArray(this Array array, int sourceIndex, int count)
    {
        if (sourceIndex == 0 && array.Length <= count)
        {
            return array;
        }

        // The new array takes its element type from the runtime type of element 0, not from the
        // declared type, so an object[] holding strings yields a string[]; a null first element
        // throws NullReferenceException.
        var valueType = array.GetValue(0).GetType();
        var segment = Array.CreateInstance(valueType, count);
        Array.Copy(array, sourceIndex, segment, 0, count);
        return segment;
    }
}
