// Stand-in for the Google Analytics v4 Unity plugin's event hit builder: it only holds the values.
public class EventHitBuilder
{
	public string Category { get; private set; }
	public string Action { get; private set; }
	public string Label { get; private set; }
	public long? Value { get; private set; }
	public EventHitBuilder SetEventCategory(string category) { Category = category; return this; }
	public EventHitBuilder SetEventAction(string action) { Action = action; return this; }
	public EventHitBuilder SetEventLabel(string label) { Label = label; return this; }
	public EventHitBuilder SetEventValue(long value) { Value = value; return this; }
}
