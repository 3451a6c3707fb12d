// Stand-in for the easy.JSON parser: JsonDecode(string, ref bool success) gives Hashtable for objects,
// ArrayList for arrays, string, bool, null, whole numbers as boxed int and other numbers as double.
// Parsed with System.Text.Json.
using System.Collections;
using System.Text.Json;

namespace easy
{
	public static class JSON
	{
		public static object JsonDecode(string json, ref bool success)
		{
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
				{
					success = true;
					return Convert(document.RootElement);
				}
			}
			catch (JsonException)
			{
				success = false;
				return null;
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty property in element.EnumerateObject())
					table[property.Name] = Convert(property.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in element.EnumerateArray())
					list.Add(Convert(item));
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				int whole;
				if (element.TryGetInt32(out whole))
					return whole;
				return element.GetDouble();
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
