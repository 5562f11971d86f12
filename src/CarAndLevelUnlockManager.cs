using System.Linq;

/// <summary>
/// Answers which car of the catalogue was unlocked last: the highest garage number among the owned cars.
/// </summary>
public class CarAndLevelUnlockManager
{
	public static CarAndLevelUnlockManager instance = new CarAndLevelUnlockManager();

	public int GetLatestUnlockedCar2()
	{
		return CarProperties._instance.Cars.Where(car => car._IsCarUnlocked).Max(car => car._CarNumbInGarage);
	}
}
