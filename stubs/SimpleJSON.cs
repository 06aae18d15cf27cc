// Stands in for SimpleJSON, the outside JSON library the game's GUIHighScore uses to read the
// leaderboard replies. Only what the game calls: JSON.Parse, JSONNode[string]/[int], AsArray,
// the string conversion and JSONArray.Count. The parsing itself is System.Text.Json's.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		// Parses a whole JSON text; malformed text throws JsonException.
		public static JSONNode Parse(string text)
		{
			using (JsonDocument doc = JsonDocument.Parse(text))
				return JSONNode.Wrap(doc.RootElement.Clone());
		}
	}

	// One JSON value. A missing key or index reads as null, and (string)null is null.
	public class JSONNode
	{
		internal readonly JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		// Arrays get the JSONArray type, so AsArray is a plain type check.
		internal static JSONNode Wrap(JsonElement e)
		{
			return e.ValueKind == JsonValueKind.Array ? new JSONArray(e) : new JSONNode(e);
		}

		// An object's member; null when missing or when this is no object.
		public JSONNode this[string key]
		{
			get {
				if (key == null || element.ValueKind != JsonValueKind.Object)
					return null;
				JsonElement v;
				return element.TryGetProperty(key, out v) ? Wrap(v) : null;
			}
		}

		// An array's item; null when out of range or when this is no array.
		public JSONNode this[int index]
		{
			get {
				if (element.ValueKind != JsonValueKind.Array || index < 0 || index >= element.GetArrayLength())
					return null;
				return Wrap(element[index]);
			}
		}

		// This node as an array. Anything else gives an empty array, so a loop over Count just
		// runs no times instead of crashing.
		public JSONArray AsArray
		{
			get { return this as JSONArray ?? JSONArray.Empty(); }
		}

		// The value's text: a string's content, a number's text as written, true/false, null
		// for a JSON null; objects and arrays give their JSON text.
		public string Value
		{
			get {
				switch (element.ValueKind) {
					case JsonValueKind.String: return element.GetString();
					case JsonValueKind.Null: return null;
					default: return element.GetRawText();
				}
			}
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.Value;
		}

		public override string ToString()
		{
			return element.GetRawText();
		}
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(JsonElement element) : base(element)
		{
		}

		internal static JSONArray Empty()
		{
			using (JsonDocument doc = JsonDocument.Parse("[]"))
				return new JSONArray(doc.RootElement.Clone());
		}

		public int Count
		{
			get { return element.GetArrayLength(); }
		}
	}
}
