// Stand-in for the MiniJSON plugin (MiniJSON.Json) used by the game: reads JSON into
// Dictionary<string, object> / List<object> / string / long / double / bool / null and writes
// dictionaries, lists, strings, numbers and bools back out. Parsing and string escaping are handed
// on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Parses JSON text; returns null for null, empty or malformed text.</summary>
        public static object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return Convert(doc.RootElement);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Convert(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    string raw = e.GetRawText();
                    long l;
                    // A number with an exponent but no point, such as 1e5, becomes a double here,
                    // while MiniJSON itself treats any number without a point as a long.
                    if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out l)) return l;
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>Writes an object graph as JSON text.</summary>
        public static string Serialize(object obj)
        {
            var sb = new StringBuilder();
            Write(sb, obj);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object obj)
        {
            if (obj == null) { sb.Append("null"); return; }
            if (obj is bool b) { sb.Append(b ? "true" : "false"); return; }
            if (obj is IDictionary dict)
            {
                // Only Keys and the indexer: some callers' dictionaries support nothing else.
                sb.Append('{');
                bool first = true;
                foreach (object key in dict.Keys)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append(JsonSerializer.Serialize(key.ToString())).Append(':');
                    Write(sb, dict[key]);
                }
                sb.Append('}');
                return;
            }
            if (obj is IList list)
            {
                sb.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    Write(sb, list[i]);
                }
                sb.Append(']');
                return;
            }
            if ((obj.GetType().IsPrimitive || obj is decimal) && obj is IFormattable number)
            {
                sb.Append(number.ToString(null, CultureInfo.InvariantCulture));
                return;
            }
            sb.Append(JsonSerializer.Serialize(obj.ToString()));
        }
    }
}
