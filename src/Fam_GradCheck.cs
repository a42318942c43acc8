/*
 * Applies a family sprite set from the education roll. ChangeFam asks the shared graduation dice
 * for an outcome and hands the matching set for the character's class to the sibling ChangePerson
 * component.
 */
using UnityEngine;

public class Fam_GradCheck : MonoBehaviour
{
	[Header("Rich MC")]
	public SO_Person rich_uni;
	public SO_Person rich_trade;
	public SO_Person rich_highschool;
	public SO_Person rich_dropout;

	[Header("Poor MC")]
	public SO_Person poor_uni;
	public SO_Person poor_highschool;
	public SO_Person poor_trade;
	public SO_Person poor_dropout;

	public void ChangeFam(CharacterInfo thisCharInfo)
	{
		var theChangeFam = GetComponent<ChangePerson>();
		// Without ChangePerson the method returns before rolling, so the character's eduLevel is
		// not rewritten.
		if (theChangeFam == null) return;

		// The roll writes eduLevel onto the character before any sprite is chosen.
		string eduType = ChanceManager.Instance.gradCheck.DiceCheck(thisCharInfo);
		// Only outcomes whose prefix matches the character's class are mapped, and any other
		// string applies nothing.
		if (thisCharInfo.charClass == ClassHier.Rich)
		{
			switch (eduType)
			{
				case "richUni": theChangeFam.SetupFamilyAppearance(thisCharInfo, rich_uni); break;
				case "richTrade": theChangeFam.SetupFamilyAppearance(thisCharInfo, rich_trade); break;
				case "richHighSchool": theChangeFam.SetupFamilyAppearance(thisCharInfo, rich_highschool); break;
				case "richDropOut": theChangeFam.SetupFamilyAppearance(thisCharInfo, rich_dropout); break;
			}
		}
		else
		{
			switch (eduType)
			{
				case "poorUni": theChangeFam.SetupFamilyAppearance(thisCharInfo, poor_uni); break;
				case "poorTrade": theChangeFam.SetupFamilyAppearance(thisCharInfo, poor_trade); break;
				case "poorHighSchool": theChangeFam.SetupFamilyAppearance(thisCharInfo, poor_highschool); break;
				case "poorDropOut": theChangeFam.SetupFamilyAppearance(thisCharInfo, poor_dropout); break;
			}
		}
	}
}
