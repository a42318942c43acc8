using UnityEngine;

public class Dice_EnvCheck : MonoBehaviour
{
	public string DiceCheck(ClassHier isRich)
	{
		var num = SingletonMonoBehaviour<GameManager>.Instance.randomChance;
		var result = "richCrime";

		if (isRich == ClassHier.Rich)
		{
			if (num < SingletonMonoBehaviour<Settings>.Instance.crime) result = "richCrime";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.crime && num < SingletonMonoBehaviour<Settings>.Instance.publicUt) result = "richPublicUt";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.publicUt && num < SingletonMonoBehaviour<Settings>.Instance.banks) result = "richBanks";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.banks && num < SingletonMonoBehaviour<Settings>.Instance.schools) result = "richSchools";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.schools && num < SingletonMonoBehaviour<Settings>.Instance.food) result = "richFood";
		}
		else
		{
			if (num < SingletonMonoBehaviour<Settings>.Instance.crime) result = "poorCrime";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.crime && num < SingletonMonoBehaviour<Settings>.Instance.publicUt) result = "poorPublicUt";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.publicUt && num < SingletonMonoBehaviour<Settings>.Instance.banks) result = "poorBanks";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.banks && num < SingletonMonoBehaviour<Settings>.Instance.schools) result = "poorSchools";
			if (num >= SingletonMonoBehaviour<Settings>.Instance.schools && num < SingletonMonoBehaviour<Settings>.Instance.food) result = "poorFood";
		}

		if (result is "richCrime" or "poorCrime") SingletonMonoBehaviour<FlagManager>.Instance.PoliceProfiling();
		return result;
	}
}
