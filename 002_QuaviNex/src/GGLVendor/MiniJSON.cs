using System.Collections;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GGLVendor
{
	/// <summary>
	/// JSON text to and from plain objects: an object is a Hashtable, an array an ArrayList, a number a double,
	/// then string, bool and null.
	/// </summary>
	public static class MiniJSON
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		/// <summary>
		/// Returns null for null or malformed text.
		/// </summary>
		public static object JsonDecode(string json)
		{
			if (json == null) { return null; }
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
				{
					return toObject(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public static string JsonEncode(object json)
		{
			return JsonSerializer.Serialize(json, options);
		}

		static object toObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					table[property.Name] = toObject(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(toObject(item));
				}
				return list;
			case JsonValueKind.Number:
				return element.GetDouble();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
