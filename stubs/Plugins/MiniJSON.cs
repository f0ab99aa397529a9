// Stand-in for the MiniJSON plugin (MiniJSON.Json) used by the game: reads JSON into
// Dictionary<string, object> / List<object> / string / long / double / bool / null and writes
// dictionaries, lists, strings, numbers and bools back out. Parsing is done by System.Text.Json.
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
            if (obj is string s) { WriteString(sb, s); return; }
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
                    WriteString(sb, key.ToString());
                    sb.Append(':');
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
            if (obj is float f) { WriteFloating(sb, f, f.ToString("R", CultureInfo.InvariantCulture)); return; }
            if (obj is double d) { WriteFloating(sb, d, d.ToString("R", CultureInfo.InvariantCulture)); return; }
            if (obj is sbyte || obj is byte || obj is short || obj is ushort || obj is int || obj is uint
                || obj is long || obj is ulong || obj is decimal)
            {
                sb.Append(((IFormattable)obj).ToString(null, CultureInfo.InvariantCulture));
                return;
            }
            WriteString(sb, obj.ToString());
        }

        static void WriteFloating(StringBuilder sb, double value, string text)
        {
            // NaN and infinities have no JSON number form; they are written as strings.
            if (double.IsNaN(value) || double.IsInfinity(value)) WriteString(sb, text);
            else sb.Append(text);
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
