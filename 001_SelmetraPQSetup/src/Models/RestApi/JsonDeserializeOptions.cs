/*
 * One shared options instance that matches JSON property names regardless of case.
 */
using System.Text.Json;

namespace Selmetra.PQSetup.Models.RestApi
{
    internal static class JsonDeserializeOptions
    {
        public static JsonSerializerOptions Options = new JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
    }
}
