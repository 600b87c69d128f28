// Stand-in for fastJSON: JSON.Instance.ToJSON / ToObject<T> hand on to System.Text.Json,
// public fields included.
using System.Text.Json;

namespace fastJSON
{
    public class JSON
    {
        public static readonly JSON Instance = new JSON();
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public string ToJSON(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public T ToObject<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
