/*
 * Rolls a character's environment branch by comparing GameManager's shared random number against
 * cumulative thresholds from Settings, and prefixes the outcome with the character's class.
 */
using UnityEngine;

public class Dice_EnvCheck : MonoBehaviour
{
	public string DiceCheck(ClassHier charClass)
	{
		var num = GameManager.Instance.randomChance;
		var result = "richCrime";

		if (charClass == ClassHier.Rich)
		{
			// Each threshold is the upper bound of its band. With crime 20 and publicUt 45, a roll
			// of 30 fails the first test and passes the second, giving richPublicUt.
			if (num < Settings.Instance.crime) result = "richCrime";
			if (num >= Settings.Instance.crime && num < Settings.Instance.publicUt) result = "richPublicUt";
			if (num >= Settings.Instance.publicUt && num < Settings.Instance.banks) result = "richBanks";
			if (num >= Settings.Instance.banks && num < Settings.Instance.schools) result = "richSchools";
			if (num >= Settings.Instance.schools && num < Settings.Instance.food) result = "richFood";
		}
		else
		{
			if (num < Settings.Instance.crime) result = "poorCrime";
			if (num >= Settings.Instance.crime && num < Settings.Instance.publicUt) result = "poorPublicUt";
			if (num >= Settings.Instance.publicUt && num < Settings.Instance.banks) result = "poorBanks";
			if (num >= Settings.Instance.banks && num < Settings.Instance.schools) result = "poorSchools";
			if (num >= Settings.Instance.schools && num < Settings.Instance.food) result = "poorFood";
		}

		// Crime outcomes notify FlagManager as a side effect.
		if (result is "richCrime" or "poorCrime") FlagManager.Instance.PoliceProfiling();
		return result;
	}
}
