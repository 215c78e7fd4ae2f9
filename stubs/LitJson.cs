// Stand-in for LitJson (no registry serves it): reading a JSON object by key, handed on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json) { return new JsonData(JsonDocument.Parse(json).RootElement); }
    }

    public class JsonData
    {
        readonly JsonElement element;
        Dictionary<string, JsonData> members;

        internal JsonData(JsonElement element) { this.element = element; }

        public JsonData this[string key]
        {
            get
            {
                members ??= element.EnumerateObject().ToDictionary(member => member.Name, member => new JsonData(member.Value));
                return members[key];
            }
        }

        public override string ToString()
        {
            // Objects and arrays give raw JSON here; LitJson returns fixed placeholder text for
            // them.
            return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
        }
    }
}
