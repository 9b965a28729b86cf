// Small working replacement for the fastJSON library: only JSON.ToObject, handed on to System.Text.Json.
using System.Text.Json;

namespace fastJSON
{
    public static class JSON
    {
        private static readonly JsonSerializerOptions options = new() { IncludeFields = true };

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
