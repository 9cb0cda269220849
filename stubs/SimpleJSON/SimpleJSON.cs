// Stand-in for SimpleJSON (a small JSON reader): a plain stand-in, not the real library.
// Parsing is handed on to System.Text.Json; the nodes read as the game's code expects:
// a missing key or index gives a node that equals null, casts to a null string and reads 0;
// numbers, booleans and JSON null cast to their text ("5", "true", "null").
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
                return JSONNode.From(doc.RootElement);
        }
    }

    public class JSONNode
    {
        static readonly JSONNode Missing = new JSONNode(null, null, null);

        readonly string value;                         // text of a value; "" for arrays and objects; null when missing
        readonly List<JSONNode> items;                 // items of an array
        readonly Dictionary<string, JSONNode> fields;  // fields of an object

        JSONNode(string value, List<JSONNode> items, Dictionary<string, JSONNode> fields)
        {
            this.value = value;
            this.items = items;
            this.fields = fields;
        }

        internal static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var fields = new Dictionary<string, JSONNode>();
                    foreach (JsonProperty p in e.EnumerateObject()) fields[p.Name] = From(p.Value);
                    return new JSONNode("", null, fields);
                case JsonValueKind.Array:
                    var items = new List<JSONNode>();
                    foreach (JsonElement item in e.EnumerateArray()) items.Add(From(item));
                    return new JSONNode("", items, null);
                case JsonValueKind.String:
                    return new JSONNode(e.GetString(), null, null);
                default: // numbers, true, false and null keep their text
                    return new JSONNode(e.GetRawText(), null, null);
            }
        }

        public JSONNode this[string key]
        {
            get { JSONNode n; return fields != null && fields.TryGetValue(key, out n) ? n : Missing; }
        }

        public JSONNode this[int index]
        {
            get { return items != null && index >= 0 && index < items.Count ? items[index] : Missing; }
        }

        public int Count
        {
            get { return items != null ? items.Count : fields != null ? fields.Count : 0; }
        }

        public bool ContainsKey(string key)
        {
            return fields != null && fields.ContainsKey(key);
        }

        public int AsInt
        {
            get { int v; return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
        }

        // "true"/"false" in any case; other non-empty text counts as true; missing is false.
        public bool AsBool
        {
            get { bool v; return bool.TryParse(value, out v) ? v : !string.IsNullOrEmpty(value); }
        }

        public static implicit operator string(JSONNode n)
        {
            return ReferenceEquals(n, null) ? null : n.value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null) return ReferenceEquals(a, null) || ReferenceEquals(a, Missing);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
