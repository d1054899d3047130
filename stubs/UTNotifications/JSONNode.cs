// Stand-in for UTNotifications.JSONNode (UTNotifications library's JSON reader; not rebuilt): parses
// JSON text with System.Text.Json into a tree of nodes.
using System.Collections.Generic;
using System.Text.Json;

namespace UTNotifications
{
	public class JSONNode
	{
		private readonly JsonValueKind kind;
		private readonly string value;
		private readonly Dictionary<string, JSONNode> members;
		private readonly List<JSONNode> items;

		private JSONNode(JsonElement e)
		{
			kind = e.ValueKind;
			if (kind == JsonValueKind.Object) {
				members = new Dictionary<string, JSONNode>();
				foreach (JsonProperty p in e.EnumerateObject())
					members[p.Name] = new JSONNode(p.Value);
			} else if (kind == JsonValueKind.Array) {
				items = new List<JSONNode>();
				foreach (JsonElement item in e.EnumerateArray())
					items.Add(new JSONNode(item));
			} else if (kind == JsonValueKind.String) {
				value = e.GetString();
			} else if (kind != JsonValueKind.Null) {
				value = e.GetRawText();
			}
		}

		public static JSONNode Parse(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return new JSONNode(doc.RootElement);
		}

		/// <summary>The member with this name; null when there is none.</summary>
		public JSONNode this[string key]
		{
			get {
				JSONNode node;
				return members != null && members.TryGetValue(key, out node) ? node : null;
			}
		}

		public JSONNode this[int index]
		{
			get { return items != null && index >= 0 && index < items.Count ? items[index] : null; }
		}

		public int Count
		{
			get { return members != null ? members.Count : items != null ? items.Count : 0; }
		}

		/// <summary>The text of a string, number or true/false; null for objects, arrays and null.</summary>
		public string Value
		{
			get { return value; }
		}
	}
}
