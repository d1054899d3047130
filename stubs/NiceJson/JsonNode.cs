// Stand-in for NiceJson's JsonNode, JsonBasic, JsonObject and JsonArray (NiceJson library; not
// rebuilt): JSON text parsed with System.Text.Json into a tree of nodes; a node casts to the plain
// value it holds, and ToString writes it back as JSON.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace NiceJson
{
	public abstract class JsonNode
	{
		/// <summary>The tree of the text; null when the text is not JSON.</summary>
		public static JsonNode ParseJsonString(string json)
		{
			if (json == null)
				return null;
			try {
				using (JsonDocument doc = JsonDocument.Parse(json))
					return FromElement(doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		private static JsonNode FromElement(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				JsonObject obj = new JsonObject();
				foreach (JsonProperty p in e.EnumerateObject())
					obj[p.Name] = FromElement(p.Value);
				return obj;
			case JsonValueKind.Array:
				JsonArray array = new JsonArray();
				foreach (JsonElement item in e.EnumerateArray())
					array.Add(FromElement(item));
				return array;
			case JsonValueKind.String:
				return new JsonBasic(e.ValueKind, e.GetString());
			default:
				return new JsonBasic(e.ValueKind, e.GetRawText());
			}
		}

		internal abstract void Write(Utf8JsonWriter writer);

		public override string ToString()
		{
			using (MemoryStream stream = new MemoryStream()) {
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
					Write(writer);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>The text of a string or number node; other nodes give their JSON.</summary>
		internal virtual string Text
		{
			get { return ToString(); }
		}

		private static double Number(JsonNode node)
		{
			return double.Parse(node.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static explicit operator string(JsonNode node)
		{
			return node == null ? null : node.Text;
		}

		public static explicit operator int(JsonNode node)
		{
			return (int)Number(node);
		}

		public static explicit operator long(JsonNode node)
		{
			long l;
			if (long.TryParse(node.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
				return l;
			return (long)Number(node);
		}

		public static explicit operator float(JsonNode node)
		{
			return (float)Number(node);
		}

		public static explicit operator double(JsonNode node)
		{
			return Number(node);
		}

		public static explicit operator bool(JsonNode node)
		{
			return bool.Parse(node.Text);
		}
	}

	/// <summary>A string, number, true, false or null.</summary>
	public class JsonBasic : JsonNode
	{
		private readonly JsonValueKind kind;
		private readonly string text;

		internal JsonBasic(JsonValueKind kind, string text)
		{
			this.kind = kind;
			this.text = text;
		}

		internal override string Text
		{
			get { return kind == JsonValueKind.Null ? null : text; }
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			if (kind == JsonValueKind.String)
				writer.WriteStringValue(text);
			else
				writer.WriteRawValue(text);
		}
	}

	public class JsonObject : JsonNode, IEnumerable<KeyValuePair<string, JsonNode>>
	{
		private readonly Dictionary<string, JsonNode> members = new Dictionary<string, JsonNode>();
		private readonly List<string> order = new List<string>();

		/// <summary>The member with this name; null when there is none.</summary>
		public JsonNode this[string key]
		{
			get {
				JsonNode node;
				return members.TryGetValue(key, out node) ? node : null;
			}
			set {
				if (!members.ContainsKey(key))
					order.Add(key);
				members[key] = value;
			}
		}

		public int Count
		{
			get { return members.Count; }
		}

		public ICollection<string> Keys
		{
			get { return order.AsReadOnly(); }
		}

		public IEnumerator<KeyValuePair<string, JsonNode>> GetEnumerator()
		{
			foreach (string key in order)
				yield return new KeyValuePair<string, JsonNode>(key, members[key]);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (string key in order) {
				writer.WritePropertyName(key);
				WriteNode(writer, members[key]);
			}
			writer.WriteEndObject();
		}

		internal static void WriteNode(Utf8JsonWriter writer, JsonNode node)
		{
			if (node == null)
				writer.WriteNullValue();
			else
				node.Write(writer);
		}
	}

	public class JsonArray : JsonNode, IEnumerable<JsonNode>
	{
		private readonly List<JsonNode> items = new List<JsonNode>();

		public JsonNode this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public int Count
		{
			get { return items.Count; }
		}

		public void Add(JsonNode node)
		{
			items.Add(node);
		}

		public IEnumerator<JsonNode> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (JsonNode node in items)
				JsonObject.WriteNode(writer, node);
			writer.WriteEndArray();
		}
	}
}
