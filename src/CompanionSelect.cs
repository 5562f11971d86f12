/// <summary>
/// The companion who rides along in a level (GameManager.CompanionSelect); justin picks his warning texts.
/// </summary>
[System.Serializable]
public class CompanionSelect
{
	public bool justin;
}
