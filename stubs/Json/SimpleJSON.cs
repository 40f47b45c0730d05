// Replacement for the SimpleJSON library: only the JSON building that IDNET does, handed on to
// System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        internal JsonNode Node;

        public static implicit operator JSONNode(string value)
        {
            return new JSONNode { Node = JsonValue.Create(value) };
        }

        public override string ToString()
        {
            return Node?.ToJsonString() ?? "null";
        }
    }

    public class JSONData : JSONNode
    {
        public JSONData(int value)
        {
            Node = JsonValue.Create(value);
        }
    }

    public class JSONClass : JSONNode
    {
        public JSONClass()
        {
            Node = new JsonObject();
        }

        public void Add(string key, JSONNode value)
        {
            // Adds a copy; SimpleJSON adds the node itself, so its later edits show.
            Node.AsObject()[key] = value.Node?.DeepClone();
        }
    }
}
