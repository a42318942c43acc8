/*
 * Rolls the hospital outcome for the character's class and hands the regular or sick background to
 * the sibling ChangeBg component.
 */
using UnityEngine;

public class Bg_HospitalCheck : MonoBehaviour
{
	public SO_Backgrounds bg_regular;
	public SO_Backgrounds bg_sick;

	public SO_Backgrounds bgEmote_regular;
	public SO_Backgrounds bgEmote_sick;

	public void ChangeBg(CharacterInfo thisCharInfo)
	{
		var changeBg = GetComponent<ChangeBg>();
		if (changeBg == null) return;

		string hospitalType = ChanceManager.Instance.hosCheck.DiceCheck(thisCharInfo.charClass);

		// Any outcome other than these two leaves the background unchanged.
		switch (hospitalType)
		{
			case "regular": changeBg.SetupBgAppearance(thisCharInfo, bg_regular); break;
			case "firstSick": changeBg.SetupBgAppearance(thisCharInfo, bg_sick); break;
		}
	}
}
