/*
 * Wrappers over System.Text.Json with default options; JPACContext uses them to store, compare and
 * copy JSON columns.
 */
using System.Text.Json;

namespace MELVATIA.Common.Helpers
{
    public static class TextJsonSerializer
    {
        public static string SerializeJson<T>(T value)
        {
            return JsonSerializer.Serialize(value);
        }

        public static T DeserializeJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json);
        }
    }
}
