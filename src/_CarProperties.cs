/// <summary>
/// One car of the catalogue (CarProperties.Cars): its name, whether it is owned and how it can be won,
/// and its coin price, payoff, blueprints needed and store price, copied from RALVENIXGameConstants.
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
}
