/// <summary>
/// One car of the catalogue (CarProperties.Cars): its name, whether it is owned and how it can be won,
/// and its coin price, payoff, blueprints needed and store price, copied from RALVENIXGameConstants; its
/// place in the garage, health and speed bars, and store product id.
/// </summary>
[System.Serializable]
public class _CarProperties
{
	public string _CarName;
	public bool _IsCarUnlocked;
	public bool _UnlockByCoin;
	public bool _UnlockByIAP;
	public bool _UnlockByBluePrints;
	public int CoinValue;
	public int CarPayOff;
	public int CarBluePrints;
	public string carPrice;
	public bool _UnlockByLevel;
	public int _CarNumbInGarage;
	public int _Health;
	public int _Speed;
	public string _IAP_id;
}
