// Replacement for the JSONObject library: reading the service's answers, handed on to
// System.Text.Json. ToString gives the node's JSON text, so strings keep their quotes.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    readonly JsonNode node;
    public List<string> keys = new List<string>();

    public JSONObject(string json) : this(JsonNode.Parse(json))
    {
    }

    JSONObject(JsonNode node)
    {
        this.node = node;
        if (node is JsonObject jsonObject)
        {
            foreach (var property in jsonObject)
            {
                keys.Add(property.Key);
            }
        }
    }

    public JSONObject this[string key]
    {
        get { return node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode value) ? new JSONObject(value) : null; }
    }

    public JSONObject this[int index]
    {
        get { return new JSONObject(node is JsonArray array ? array[index] : node[keys[index]]); }
    }

    public int Count
    {
        get { return node is JsonArray array ? array.Count : keys.Count; }
    }

    public float n
    {
        get { return node.GetValue<float>(); }
    }

    public override string ToString()
    {
        if (node is JsonValue value && value.GetValueKind() == JsonValueKind.Number)
        {
            double number = value.GetValue<double>();
            return number == System.Math.Floor(number) ? ((long)number).ToString() : number.ToString(CultureInfo.InvariantCulture);
        }
        return node?.ToJsonString(options) ?? "null";
    }
}
