// Replacement for the MiniJSON script (the class with a static jsonDecode): JSON text to Hashtable (objects),
// ArrayList (arrays), string, double (numbers), bool and null, handing on to System.Text.Json. Text that is
// not JSON gives null, as MiniJSON does.
using System.Collections;
using System.Text.Json;

public class MiniJSON
{
	public static object jsonDecode(string json)
	{
		if (json == null) return null;
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json)) return Value(document.RootElement);
		}
		catch (JsonException) { return null; }
	}

	static object Value(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Value(p.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray()) list.Add(Value(item));
				return list;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
