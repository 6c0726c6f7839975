using System.Text.Json;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes.Json;

public class JsonHelper {
    /// <summary>
    /// Duplicates a value via serialization/deserialization.
    /// This is useful for creating deep copies of objects.
    /// </summary>
    /// <param name="value">the value to duplicate.</param>
    /// <typeparam name="T">the type of the value.</typeparam>
    /// <param name="options">the options for serialization/deserialization.</param>
    /// <returns>the duplicated value.</returns>
    public static T? Duplicate<T>( T? value, JsonSerializerOptions? options = null ) where T : class {
        return value is null
            ? null
            : JsonSerializer.Deserialize<T>( JsonSerializer.Serialize( value, options ), options );
    }

    /// <summary>
    /// Compare two values via serialization.
    /// This is useful for comparing complex objects in a deep way.
    /// </summary>
    /// <param name="a">the first value.</param>
    /// <param name="b">the second value.</param>
    /// <typeparam name="T">the type of the values.</typeparam>
    /// <param name="options">the options for serialization/deserialization.</param>
    /// <returns>true if the values are equal, false otherwise.</returns>
    public static bool AreEqual<T>( T? a, T? b, JsonSerializerOptions? options = null ) where T : class {
        // Two nulls are equal; a single null never equals a value.
        if( a is null && b is null )
            return true;

        if( a is null || b is null )
            return false;

        var jsonA = JsonSerializer.Serialize( a, options );
        var jsonB = JsonSerializer.Serialize( b, options );

        return jsonA == jsonB;
    }
}
