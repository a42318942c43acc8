/*
 * Chooses the main character's sprite set from the environment roll, in the same shape as the
 * family version but feeding the sibling ChangePlayer component. ChangeMC gets a class-prefixed
 * outcome from the shared environment dice. Schools and food map straight to one set, while crime,
 * public utilities and banks pass through handlers. A handler applies its branch set when that
 * slot is assigned, and only when it is empty does it branch further by police profile or by
 * gender.
 */
using UnityEngine;

public class MC_EnvCheck : MonoBehaviour
{
	/// <summary>
	/// These are the primary sets for each branch. An empty crime, public-utility or bank slot
	/// hands the choice to the finer sets below.
	/// </summary>
	[Header("Rich Branching")]
	public SO_MC_Sprites sprite_rich_crime;
	public SO_MC_Sprites sprite_rich_pubUt;
	public SO_MC_Sprites sprite_rich_banks;
	public SO_MC_Sprites sprite_rich_schools;
	public SO_MC_Sprites sprite_rich_food;

	/// <summary>
	/// Rich fallbacks: crime splits by police profile, and public utilities and banks split by
	/// gender.
	/// </summary>
	[Header("Rich - More Branching")]
	public SO_MC_Sprites crime_rich_profile;
	public SO_MC_Sprites crime_rich_wary;
	public SO_MC_Sprites crime_rich_reg;
	public SO_MC_Sprites pubUt_male_rich;
	public SO_MC_Sprites pubUt_female_rich;
	public SO_MC_Sprites banks_male_rich;
	public SO_MC_Sprites banks_female_rich;

	/// <summary>
	/// Poor primary sets, following the same empty-slot rule as the rich ones.
	/// </summary>
	[Header("Poor Branching")]
	public SO_MC_Sprites sprite_poor_crime;
	public SO_MC_Sprites sprite_poor_pubUt;
	public SO_MC_Sprites sprite_poor_banks;
	public SO_MC_Sprites sprite_poor_schools;
	public SO_MC_Sprites sprite_poor_food;

	/// <summary>
	/// Poor fallbacks, with an extra Fear set for the crime profile.
	/// </summary>
	[Header("Poor - More Branching")]
	public SO_MC_Sprites crime_poor_profile;
	public SO_MC_Sprites crime_poor_wary;
	public SO_MC_Sprites crime_poor_fear;
	public SO_MC_Sprites crime_poor_reg;
	public SO_MC_Sprites pubUt_male_poor;
	public SO_MC_Sprites pubUt_female_poor;
	public SO_MC_Sprites banks_male_poor;
	public SO_MC_Sprites banks_female_poor;

	public void ChangeMC(CharacterInfo thisCharInfo)
	{
		// No ChangePlayer means an early return before the roll, so no environment outcome or
		// police flag is produced.
		var changePlayer = GetComponent<ChangePlayer>();
		if (changePlayer == null) return;

		string envType = ChanceManager.Instance.envCheck.DiceCheck(thisCharInfo.charClass);
		// Unlisted outcome strings apply nothing.
		switch (envType)
		{
			case "richCrime":
				HandleCrime(sprite_rich_crime, thisCharInfo, changePlayer);
				break;
			case "richPublicUt":
				HandlePublicUt(sprite_rich_pubUt, thisCharInfo, changePlayer);
				break;
			case "richBanks":
				HandleBanks(sprite_rich_banks, thisCharInfo, changePlayer);
				break;
			// These two branches have no fallback, and whatever is assigned is passed on as it is.
			case "richSchools":
				changePlayer.SetupPlayerAppearance(thisCharInfo, sprite_rich_schools);
				break;
			case "richFood":
				changePlayer.SetupPlayerAppearance(thisCharInfo, sprite_rich_food);
				break;
			case "poorCrime":
				HandleCrime(sprite_poor_crime, thisCharInfo, changePlayer);
				break;
			case "poorPublicUt":
				HandlePublicUt(sprite_poor_pubUt, thisCharInfo, changePlayer);
				break;
			case "poorBanks":
				HandleBanks(sprite_poor_banks, thisCharInfo, changePlayer);
				break;
			case "poorSchools":
				changePlayer.SetupPlayerAppearance(thisCharInfo, sprite_poor_schools);
				break;
			case "poorFood":
				changePlayer.SetupPlayerAppearance(thisCharInfo, sprite_poor_food);
				break;
		}
	}

	/// <summary>
	/// A null branch set defers to the character's police profile, and the class then picks the
	/// rich or poor variant.
	/// </summary>
	void HandleCrime(SO_MC_Sprites mcSprites, CharacterInfo thisCharInfo, ChangePlayer changePlayer)
	{
		if (mcSprites != null)
		{
			changePlayer.SetupPlayerAppearance(thisCharInfo, mcSprites);
			return;
		}
		// Profiles outside the four listed cases leave the sprites unchanged.
		switch (thisCharInfo.isPoliceProfiled)
		{
			case PoliceProfile.Distrust:
				if (thisCharInfo.charClass == ClassHier.Rich) changePlayer.SetupPlayerAppearance(thisCharInfo, crime_rich_profile);
				else changePlayer.SetupPlayerAppearance(thisCharInfo, crime_poor_profile);
				break;
			case PoliceProfile.Wary:
				if (thisCharInfo.charClass == ClassHier.Rich) changePlayer.SetupPlayerAppearance(thisCharInfo, crime_rich_wary);
				else changePlayer.SetupPlayerAppearance(thisCharInfo, crime_poor_wary);
				break;
			case PoliceProfile.Fear:
				if (thisCharInfo.charClass == ClassHier.Rich) changePlayer.SetupPlayerAppearance(thisCharInfo, crime_poor_fear);
				else changePlayer.SetupPlayerAppearance(thisCharInfo, crime_poor_fear);
				break;
			case PoliceProfile.Trust:
				if (thisCharInfo.charClass == ClassHier.Rich) changePlayer.SetupPlayerAppearance(thisCharInfo, crime_rich_reg);
				else changePlayer.SetupPlayerAppearance(thisCharInfo, crime_poor_reg);
				break;
		}
	}

	/// <summary>
	/// A null branch set falls back to class and then gender. Characters that are neither Male nor
	/// Female get nothing applied.
	/// </summary>
	void HandlePublicUt(SO_MC_Sprites mcSprites, CharacterInfo thisCharInfo, ChangePlayer changePlayer)
	{
		if (mcSprites != null)
		{
			changePlayer.SetupPlayerAppearance(thisCharInfo, mcSprites);
			return;
		}
		if (thisCharInfo.charClass == ClassHier.Rich)
		{
			if (thisCharInfo.charGender == Gender.Male) changePlayer.SetupPlayerAppearance(thisCharInfo, pubUt_male_rich);
			if (thisCharInfo.charGender == Gender.Female) changePlayer.SetupPlayerAppearance(thisCharInfo, pubUt_female_rich);
		}
		else
		{
			if (thisCharInfo.charGender == Gender.Male) changePlayer.SetupPlayerAppearance(thisCharInfo, pubUt_male_poor);
			if (thisCharInfo.charGender == Gender.Female) changePlayer.SetupPlayerAppearance(thisCharInfo, pubUt_female_poor);
		}
	}

	/// <summary>
	/// Same rule as HandlePublicUt, using the bank sets.
	/// </summary>
	void HandleBanks(SO_MC_Sprites mcSprites, CharacterInfo thisCharInfo, ChangePlayer changePlayer)
	{
		if (mcSprites != null)
		{
			changePlayer.SetupPlayerAppearance(thisCharInfo, mcSprites);
			return;
		}
		if (thisCharInfo.charClass == ClassHier.Rich)
		{
			if (thisCharInfo.charGender == Gender.Male) changePlayer.SetupPlayerAppearance(thisCharInfo, banks_male_rich);
			if (thisCharInfo.charGender == Gender.Female) changePlayer.SetupPlayerAppearance(thisCharInfo, banks_female_rich);
		}
		else
		{
			if (thisCharInfo.charGender == Gender.Male) changePlayer.SetupPlayerAppearance(thisCharInfo, banks_male_poor);
			if (thisCharInfo.charGender == Gender.Female) changePlayer.SetupPlayerAppearance(thisCharInfo, banks_female_poor);
		}
	}
}
