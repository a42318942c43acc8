using UnityEngine;

public class Dice_GradCheck : MonoBehaviour
{
	public string DiceCheck(CharacterInfo info)
	{
		var randomChance = SingletonMonoBehaviour<GameManager>.Instance.randomChance;
		var richUni = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.richUniChance, "richUni");
		var richTrade = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.richTradeChance, "richTrade");
		var richHS = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.richHSChance, "richHighSchool");
		var richDropOut = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.richDropOutChance, "richDropOut");
		string result = "richUni";

		if (info.charClass == ClassHier.Rich)
		{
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
			var poorUni = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.poorUniChance, "poorUni");
			var poorTrade = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.poorTradeChance, "poorTrade");
			var poorHS = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.poorHSChance, "poorHighSchool");
			var poorDropOut = StatChanges(info, SingletonMonoBehaviour<Settings>.Instance.poorDropOutChance, "poorDropOut");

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

	public int StatChanges(CharacterInfo info, int stat, string cmd)
	{
		if (info.educationLvl != 0)
		{
			switch (cmd)
			{
				case "richUni":
					stat += (SingletonMonoBehaviour<Settings>.Instance.richEduUni * Mathf.Abs(info.educationLvl));
					break;
				case "richTrade":
					stat += (SingletonMonoBehaviour<Settings>.Instance.richEduTrade * Mathf.Abs(info.educationLvl));
					break;
				case "richHighSchool":
					stat += (SingletonMonoBehaviour<Settings>.Instance.richEduHS * Mathf.Abs(info.educationLvl));
					break;

				case "poorUni":
					stat += (SingletonMonoBehaviour<Settings>.Instance.poorEduUni * Mathf.Abs(info.educationLvl) * 3);
					break;
				case "poorTrade":
					stat += (SingletonMonoBehaviour<Settings>.Instance.poorEduTrade * Mathf.Abs(info.educationLvl) * 2);
					break;
				case "poorHighSchool":
					stat += (SingletonMonoBehaviour<Settings>.Instance.poorEduHS * Mathf.Abs(info.educationLvl));
					break;
			}
		}

		if (info.charClass == ClassHier.Poor && SingletonMonoBehaviour<GameManager>.Instance.isParentSick)
		{
			if (info.isParentalCarer)
			{
				switch (cmd)
				{
					case "poorUni":
						stat += SingletonMonoBehaviour<Settings>.Instance.poorPSickCareUni;
						break;
					case "poorTrade":
						stat += SingletonMonoBehaviour<Settings>.Instance.poorPSickCareTrade;
						break;
					case "poorHighSchool":
						stat += SingletonMonoBehaviour<Settings>.Instance.poorPSickCareHS;
						break;
				}
			}
			if (info.isParentalCarer == false)
			{
				switch (cmd)
				{
					case "poorUni":
						stat += SingletonMonoBehaviour<Settings>.Instance.poorPSickNotCareUni;
						break;
					case "poorTrade":
						stat += SingletonMonoBehaviour<Settings>.Instance.poorPSickNotCareTrade;
						break;
					case "poorHighSchool":
						stat += SingletonMonoBehaviour<Settings>.Instance.poorPSickNotCareHS;
						break;
				}
			}
		}

		if (stat < 0) stat = 0;
		if (stat >= 100) stat = 100;
		return stat;
	}
}
