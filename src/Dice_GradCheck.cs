/*
 * Rolls a character's education outcome. Each base chance from Settings is adjusted by
 * StatChanges, and GameManager's shared random number is then compared against those values as
 * ascending band limits. DiceCheck returns the outcome string and also writes the matching
 * eduLevel onto the character, so callers that only want the string still change the character.
 */
using UnityEngine;

public class Dice_GradCheck : MonoBehaviour
{
	public string DiceCheck(CharacterInfo info)
	{
		var randomChance = GameManager.Instance.randomChance;
		// Each limit is adjusted on its own, so the bands stay in order only while the adjusted
		// values still ascend from uni to dropout.
		var richUni = StatChanges(info, Settings.Instance.richUniChance, "richUni");
		var richTrade = StatChanges(info, Settings.Instance.richTradeChance, "richTrade");
		var richHS = StatChanges(info, Settings.Instance.richHSChance, "richHighSchool");
		var richDropOut = StatChanges(info, Settings.Instance.richDropOutChance, "richDropOut");
		string result = "richUni";

		if (info.charClass == ClassHier.Rich)
		{
			// A roll below richUni gives university. For example, with limits 30, 55, 85 and 100,
			// a roll of 60 lands in the high-school band.
			if (randomChance < richUni)
			{
				result = "richUni";
				info.eduLevel = EduLevel.University;
			}
			if (randomChance >= richUni && randomChance < richTrade)
			{
				result = "richTrade";
				info.eduLevel = EduLevel.TradeSchool;
			}
			if (randomChance >= richTrade && randomChance < richHS)
			{
				result = "richHighSchool";
				info.eduLevel = EduLevel.HighSchool;
			}
			if (randomChance >= richHS && randomChance < richDropOut)
			{
				result = "richDropOut";
				info.eduLevel = EduLevel.DropOut;
			}
		}
		else
		{
			var poorUni = StatChanges(info, Settings.Instance.poorUniChance, "poorUni");
			var poorTrade = StatChanges(info, Settings.Instance.poorTradeChance, "poorTrade");
			var poorHS = StatChanges(info, Settings.Instance.poorHSChance, "poorHighSchool");
			var poorDropOut = StatChanges(info, Settings.Instance.poorDropOutChance, "poorDropOut");

			if (randomChance < poorUni)
			{
				result = "poorUni";
				info.eduLevel = EduLevel.University;
			}
			if (randomChance >= poorUni && randomChance < poorTrade)
			{
				result = "poorTrade";
				info.eduLevel = EduLevel.TradeSchool;
			}
			if (randomChance >= poorTrade && randomChance < poorHS)
			{
				result = "poorHighSchool";
				info.eduLevel = EduLevel.HighSchool;
			}
			if (randomChance >= poorHS && randomChance < poorDropOut)
			{
				result = "poorDropOut";
				info.eduLevel = EduLevel.DropOut;
			}
		}

		return result;
	}

	/// <summary>
	/// Shifts one base chance by the character's education level and, for poor characters, by the
	/// sick-parent state, then clamps it to 0..100. Dropout commands match no case, so their chance
	/// is only clamped.
	/// </summary>
	public int StatChanges(CharacterInfo info, int stat, string cmd)
	{
		if (info.educationLvl != 0)
		{
			switch (cmd)
			{
				case "richUni":
					// Only the magnitude of educationLvl counts, so -2 and 2 shift the chance
					// equally.
					stat += (Settings.Instance.richEduUni * Mathf.Abs(info.educationLvl));
					break;
				case "richTrade":
					stat += (Settings.Instance.richEduTrade * Mathf.Abs(info.educationLvl));
					break;
				case "richHighSchool":
					stat += (Settings.Instance.richEduHS * Mathf.Abs(info.educationLvl));
					break;

				case "poorUni":
					// The poor university weight is tripled and the poor trade weight doubled. For
					// example, base 10, poorEduUni 5 and educationLvl -2 give 10 + 5*2*3 = 40.
					stat += (Settings.Instance.poorEduUni * Mathf.Abs(info.educationLvl) * 3);
					break;
				case "poorTrade":
					stat += (Settings.Instance.poorEduTrade * Mathf.Abs(info.educationLvl) * 2);
					break;
				case "poorHighSchool":
					stat += (Settings.Instance.poorEduHS * Mathf.Abs(info.educationLvl));
					break;
			}
		}

		// Carers and non-carers take separate Settings modifiers, and rich characters skip this
		// block.
		if (info.charClass == ClassHier.Poor && GameManager.Instance.isParentSick)
		{
			if (info.isParentalCarer)
			{
				switch (cmd)
				{
					case "poorUni":
						stat += Settings.Instance.poorPSickCareUni;
						break;
					case "poorTrade":
						stat += Settings.Instance.poorPSickCareTrade;
						break;
					case "poorHighSchool":
						stat += Settings.Instance.poorPSickCareHS;
						break;
				}
			}
			if (info.isParentalCarer == false)
			{
				switch (cmd)
				{
					case "poorUni":
						stat += Settings.Instance.poorPSickNotCareUni;
						break;
					case "poorTrade":
						stat += Settings.Instance.poorPSickNotCareTrade;
						break;
					case "poorHighSchool":
						stat += Settings.Instance.poorPSickNotCareHS;
						break;
				}
			}
		}

		if (stat < 0) stat = 0;
		if (stat >= 100) stat = 100;
		return stat;
	}
}
