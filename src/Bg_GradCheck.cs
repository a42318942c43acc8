/*
 * Picks a background for a character from its education roll. It asks the shared graduation dice
 * for an outcome and passes the matching asset to the sibling ChangeBg component. Rich and poor
 * outcomes of the same level share one background.
 */
using UnityEngine;

public class Bg_GradCheck : MonoBehaviour
{
	public SO_Backgrounds bg_dropout;
	public SO_Backgrounds bg_highschool;
	public SO_Backgrounds bg_trade;
	public SO_Backgrounds bg_uni;

	public void ChangeBg(CharacterInfo thisCharInfo)
	{
		var theChangeBG = GetComponent<ChangeBg>();
		if (theChangeBG == null) return;

		var sr = GetComponent<SpriteRenderer>();
		if (sr == null) return;

		// The roll also writes the character's eduLevel, so calling this again may change that
		// level.
		string eduType = ChanceManager.Instance.gradCheck.DiceCheck(thisCharInfo);

		switch (eduType)
		{
			case "richUni": theChangeBG.SetupBgAppearance(thisCharInfo, bg_uni); break;
			case "richTrade": theChangeBG.SetupBgAppearance(thisCharInfo, bg_trade); break;
			case "richHighSchool": theChangeBG.SetupBgAppearance(thisCharInfo, bg_highschool); break;
			case "richDropOut": theChangeBG.SetupBgAppearance(thisCharInfo, bg_dropout); break;
			case "poorUni": theChangeBG.SetupBgAppearance(thisCharInfo, bg_uni); break;
			case "poorTrade": theChangeBG.SetupBgAppearance(thisCharInfo, bg_trade); break;
			case "poorHighSchool": theChangeBG.SetupBgAppearance(thisCharInfo, bg_highschool); break;
			case "poorDropOut": theChangeBG.SetupBgAppearance(thisCharInfo, bg_dropout); break;
		}
	}
}
