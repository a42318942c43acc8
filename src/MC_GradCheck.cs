/*
 * Applies the main character's sprite set from the education roll. ChangeMC takes the shared
 * graduation outcome and passes the set for the character's class and level to the sibling
 * ChangePlayer component.
 */
using UnityEngine;

public class MC_GradCheck : MonoBehaviour
{
	[Header("Rich MC")]
	public SO_MC_Sprites rich_dropout;
	public SO_MC_Sprites rich_highschool;
	public SO_MC_Sprites rich_trade;
	public SO_MC_Sprites rich_uni;

	[Header("Poor MC")]
	public SO_MC_Sprites poor_dropout;
	public SO_MC_Sprites poor_highschool;
	public SO_MC_Sprites poor_trade;
	public SO_MC_Sprites poor_uni;

	public void ChangeMC(CharacterInfo thisCharInfo)
	{
		var changePlayer = GetComponent<ChangePlayer>();
		// Returning here skips the roll, leaving the character's eduLevel as it was.
		if (changePlayer == null) return;

		// The roll itself records the education level on the character, and this method only maps
		// its string to sprites.
		string eduType = ChanceManager.Instance.gradCheck.DiceCheck(thisCharInfo);
		if (thisCharInfo.charClass == ClassHier.Rich)
		{
			switch (eduType)
			{
				case "richUni": changePlayer.SetupPlayerAppearance(thisCharInfo, rich_uni); break;
				case "richTrade": changePlayer.SetupPlayerAppearance(thisCharInfo, rich_trade); break;
				case "richHighSchool": changePlayer.SetupPlayerAppearance(thisCharInfo, rich_highschool); break;
				case "richDropOut": changePlayer.SetupPlayerAppearance(thisCharInfo, rich_dropout); break;
			}
		}
		else
		{
			// Rich-prefixed strings are ignored for a poor character, just as poor-prefixed ones
			// are ignored above.
			switch (eduType)
			{
				case "poorUni": changePlayer.SetupPlayerAppearance(thisCharInfo, poor_uni); break;
				case "poorTrade": changePlayer.SetupPlayerAppearance(thisCharInfo, poor_trade); break;
				case "poorHighSchool": changePlayer.SetupPlayerAppearance(thisCharInfo, poor_highschool); break;
				case "poorDropOut": changePlayer.SetupPlayerAppearance(thisCharInfo, poor_dropout); break;
			}
		}
	}
}
