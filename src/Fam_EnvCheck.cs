/*
 * Chooses a family sprite set from the environment roll. ChangeFam asks the shared environment
 * dice for a class-prefixed outcome. Schools and food outcomes apply one fixed set, while crime,
 * public utilities and banks go through a handler. Each handler uses the branch's own set when one
 * is assigned and otherwise branches further on police profile or gender. Every chosen set is
 * handed to the sibling ChangePerson component.
 */
using UnityEngine;

public class Fam_EnvCheck : MonoBehaviour
{
	/// <summary>
	/// These are the primary sets for each environment branch. Leaving a crime, public-utility or
	/// bank slot empty enables the finer sets below.
	/// </summary>
	[Header("Rich - Branching")]
	public SO_Person sprite_rich_crime;
	public SO_Person sprite_rich_pubUt;
	public SO_Person sprite_rich_banks;
	public SO_Person sprite_rich_schools;
	public SO_Person sprite_rich_food;

	/// <summary>
	/// These fallback sets are used only when the matching primary slot is empty.
	/// </summary>
	[Header("Rich - More Branching")]
	public SO_Person crime_rich_profile;
	public SO_Person crime_rich_wary;
	public SO_Person crime_rich_reg;
	public SO_Person pubUt_male_rich;
	public SO_Person pubUt_female_rich;
	public SO_Person banks_male_rich;
	public SO_Person banks_female_rich;

	/// <summary>
	/// Poor counterparts of the primary sets, with the same empty-slot fallback rule.
	/// </summary>
	[Header("Poor - Branching")]
	public SO_Person sprite_poor_crime;
	public SO_Person sprite_poor_pubUt;
	public SO_Person sprite_poor_banks;
	public SO_Person sprite_poor_schools;
	public SO_Person sprite_poor_food;

	/// <summary>
	/// The poor crime fallbacks add a Fear set, which the rich list does not have.
	/// </summary>
	[Header("Poor - More Branching")]
	public SO_Person crime_poor_profile;
	public SO_Person crime_poor_wary;
	public SO_Person crime_poor_fear;
	public SO_Person crime_poor_reg;
	public SO_Person pubUt_male_poor;
	public SO_Person pubUt_female_poor;
	public SO_Person banks_male_poor;
	public SO_Person banks_female_poor;

	/// <summary>
	/// Returns early without rolling when no ChangePerson is attached, so the roll's side effects
	/// are skipped too.
	/// </summary>
	public void ChangeFam(CharacterInfo thisCharInfo)
	{
		var theChangeFam = GetComponent<ChangePerson>();
		if (theChangeFam == null) return;

		// Only the class is passed, so the outcome depends on the class and GameManager's current
		// random number.
		string envType = ChanceManager.Instance.envCheck.DiceCheck(thisCharInfo.charClass);
		switch (envType)
		{
			case "richCrime":
				HandleCrime(sprite_rich_crime, thisCharInfo, theChangeFam);
				break;
			case "richPublicUt":
				HandlePublicUt(sprite_rich_pubUt, thisCharInfo, theChangeFam);
				break;
			case "richBanks":
				HandleBanks(sprite_rich_banks, thisCharInfo, theChangeFam);
				break;
			case "richSchools":
				// Schools and food have no fallback, so whatever is in the slot reaches
				// ChangePerson as it is.
				theChangeFam.SetupFamilyAppearance(thisCharInfo, sprite_rich_schools);
				break;
			case "richFood":
				theChangeFam.SetupFamilyAppearance(thisCharInfo, sprite_rich_food);
				break;
			case "poorCrime":
				HandleCrime(sprite_poor_crime, thisCharInfo, theChangeFam);
				break;
			case "poorPublicUt":
				HandlePublicUt(sprite_poor_pubUt, thisCharInfo, theChangeFam);
				break;
			case "poorBanks":
				HandleBanks(sprite_poor_banks, thisCharInfo, theChangeFam);
				break;
			case "poorSchools":
				theChangeFam.SetupFamilyAppearance(thisCharInfo, sprite_poor_schools);
				break;
			case "poorFood":
				theChangeFam.SetupFamilyAppearance(thisCharInfo, sprite_poor_food);
				break;
		}
	}

	/// <summary>
	/// An assigned branch set wins outright. Otherwise the character's police profile picks among
	/// the crime fallbacks for its class.
	/// </summary>
	void HandleCrime(SO_Person famSprites, CharacterInfo thisCharInfo, ChangePerson changeFam)
	{
		if (famSprites != null)
		{
			changeFam.SetupFamilyAppearance(thisCharInfo, famSprites);
			return;
		}
		// A profile outside these four cases applies nothing.
		switch (thisCharInfo.isPoliceProfiled)
		{
			case PoliceProfile.Distrust:
				if (thisCharInfo.charClass == ClassHier.Rich) changeFam.SetupFamilyAppearance(thisCharInfo, crime_rich_profile);
				else changeFam.SetupFamilyAppearance(thisCharInfo, crime_poor_profile);
				break;
			case PoliceProfile.Wary:
				if (thisCharInfo.charClass == ClassHier.Rich) changeFam.SetupFamilyAppearance(thisCharInfo, crime_rich_wary);
				else changeFam.SetupFamilyAppearance(thisCharInfo, crime_poor_wary);
				break;
			case PoliceProfile.Fear:
				if (thisCharInfo.charClass == ClassHier.Rich) changeFam.SetupFamilyAppearance(thisCharInfo, crime_poor_fear);
				else changeFam.SetupFamilyAppearance(thisCharInfo, crime_poor_fear);
				break;
			case PoliceProfile.Trust:
				if (thisCharInfo.charClass == ClassHier.Rich) changeFam.SetupFamilyAppearance(thisCharInfo, crime_rich_reg);
				else changeFam.SetupFamilyAppearance(thisCharInfo, crime_poor_reg);
				break;
		}
	}

	/// <summary>
	/// Uses the same null-fallback rule as HandleCrime, but the fallback is split by class and then
	/// by gender. A gender other than Male or Female applies nothing.
	/// </summary>
	void HandlePublicUt(SO_Person famSprites, CharacterInfo thisCharInfo, ChangePerson changeFam)
	{
		if (famSprites != null)
		{
			changeFam.SetupFamilyAppearance(thisCharInfo, famSprites);
			return;
		}
		if (thisCharInfo.charClass == ClassHier.Rich)
		{
			if (thisCharInfo.charGender == Gender.Male) changeFam.SetupFamilyAppearance(thisCharInfo, pubUt_male_rich);
			if (thisCharInfo.charGender == Gender.Female) changeFam.SetupFamilyAppearance(thisCharInfo, pubUt_female_rich);
		}
		else
		{
			if (thisCharInfo.charGender == Gender.Male) changeFam.SetupFamilyAppearance(thisCharInfo, pubUt_male_poor);
			if (thisCharInfo.charGender == Gender.Female) changeFam.SetupFamilyAppearance(thisCharInfo, pubUt_female_poor);
		}
	}

	/// <summary>
	/// Mirrors HandlePublicUt with the bank sets.
	/// </summary>
	void HandleBanks(SO_Person famSprites, CharacterInfo thisCharInfo, ChangePerson changeFam)
	{
		if (famSprites != null)
		{
			changeFam.SetupFamilyAppearance(thisCharInfo, famSprites);
			return;
		}
		if (thisCharInfo.charClass == ClassHier.Rich)
		{
			if (thisCharInfo.charGender == Gender.Male) changeFam.SetupFamilyAppearance(thisCharInfo, banks_male_rich);
			if (thisCharInfo.charGender == Gender.Female) changeFam.SetupFamilyAppearance(thisCharInfo, banks_female_rich);
		}
		else
		{
			if (thisCharInfo.charGender == Gender.Male) changeFam.SetupFamilyAppearance(thisCharInfo, banks_male_poor);
			if (thisCharInfo.charGender == Gender.Female) changeFam.SetupFamilyAppearance(thisCharInfo, banks_female_poor);
		}
	}
}
