/*
 * Sets a background sprite and its child emote objects from a character's class, then lets at most
 * one event component and one disaster component on the same object adjust the result. Awake
 * collects the BgEmote children into bgEmotes, so SetupBg, ChangeBgEmote and TurnOnOffEmotes must
 * run after Awake. SetupBg applies the base sprite and emotes first and runs the chosen handler
 * afterwards, so a handler's changes are applied last. A disaster handler runs only while the
 * matching GameManager flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeBg : MonoBehaviour
{
    [Header("Branching Event")]
    public EventCheck branching;
    public DisasterCheck disaster;
    [Header("Sprite List")]
    public SO_Backgrounds bgSprites;
    [Header("Bg Emote List")]
    public BgEmote[] bgEmotes;

    void Awake()
    {
        // GetComponentsInChildren also searches this object itself, and by default it skips
        // inactive children. The result replaces any array assigned in the Inspector.
        bgEmotes = gameObject.transform.GetComponentsInChildren<BgEmote>();
    }

    public void SetupBg(CharacterInfo thisCharInfo)
    {
        // The base look is applied before the event and disaster handlers, so anything a handler
        // sets is applied after it.
        SetupBgAppearance(thisCharInfo, bgSprites);
        SetupBgEmotes(thisCharInfo);
        // Each EventCheck value maps to one Bg_ component. If that component is not attached to
        // this object, the value has no effect beyond the base look.
        if (branching != EventCheck.none)
        {
            switch (branching)
            {
                case EventCheck.HospitalCheck:
                    Bg_HospitalCheck hospitalCheck = GetComponent<Bg_HospitalCheck>();
                    if (hospitalCheck != null){ hospitalCheck.ChangeBg(thisCharInfo); }
                    break;
                case EventCheck.HouseCheck:
                    Bg_HouseCheck houseCheck = GetComponent<Bg_HouseCheck>();
                    if (houseCheck != null) { houseCheck.ChangeBg(thisCharInfo); }
                    break;
                case EventCheck.EnvCheck:
                    Bg_EnvCheck envCheck = GetComponent<Bg_EnvCheck>();
                    if (envCheck != null) { envCheck.ChangeBg(thisCharInfo); }
                    break;
                case EventCheck.GradCheck:
                    Bg_GradCheck gradCheck = GetComponent<Bg_GradCheck>();
                    if (gradCheck != null){ gradCheck.ChangeBg(thisCharInfo); }
                    break;
                case EventCheck.JobCheck:
                    Bg_JobCheck jobCheck = GetComponent<Bg_JobCheck>();
                    if (jobCheck != null){ jobCheck.ChangeBg(thisCharInfo); }
                    break;
                case EventCheck.Job2Check:
                    Bg_Job2Check job2Check = GetComponent<Bg_Job2Check>();
                    if (job2Check != null){ job2Check.ChangeBg(thisCharInfo); }
                    break;
                case EventCheck.NatDiCheck:
                    Bg_NatDiCheck natDiCheck = GetComponent<Bg_NatDiCheck>();
                    if (natDiCheck != null){ natDiCheck.ChangeBg(thisCharInfo); }
                    break;
            }
        }
        if (disaster != DisasterCheck.none)
        {
            switch (disaster)
            {
                case DisasterCheck.ParentSick:
                    // The ParentSick handler runs only while GameManager reports a sick parent.
                    // Otherwise this disaster setting changes nothing.
                    if (GameManager.Instance.isParentSick)
                    {
                        Bg_ParentSick parentSick = GetComponent<Bg_ParentSick>();
                        if(parentSick != null){ parentSick.ChangeBg(thisCharInfo);}
                    }
                    break;
                case DisasterCheck.Burglary:
                    if (GameManager.Instance.isBurglared)
                    {
                        Bg_Burglary burglary = GetComponent<Bg_Burglary>();
                        if (burglary != null) { burglary.ChangeBg(thisCharInfo); }
                    }
                    break;
            }
        }
    }

    public void SetupBgAppearance(CharacterInfo thisCharInfo, SO_Backgrounds bgSprites)
    {
        // A missing sprite set or renderer leaves the current sprite untouched rather than
        // clearing it.
        if(bgSprites == null) { return; }
        SpriteRenderer thisSprRend = GetComponent<SpriteRenderer>();
        if (thisSprRend == null) { return; }
        // Any class other than Rich falls through to poorBg.
        if (thisCharInfo.charClass == ClassHier.Rich)
        {
            thisSprRend.sprite = bgSprites.richBg;
        }
        else
        {
            thisSprRend.sprite = bgSprites.poorBg;
        }
    }

    /// <summary>
    /// Only the sprite is replaced; the emotes keep their current state.
    /// </summary>
    public void SetupDeathPanel()
    {
        SpriteRenderer thisSprRend = GetComponent<SpriteRenderer>();
        if (thisSprRend == null) { return; }
        thisSprRend.sprite = PlayerManager.Instance.deathPanel;
    }

    private void SetupBgEmotes(CharacterInfo info)
    {
        // Unlike SetupBgAppearance, a class that is neither Rich nor Poor leaves the emotes
        // untouched. For example, a Rich character whose richBg is null has every emote renderer
        // turned off.
        if (bgSprites == null) { return; }
        for (int i = 0; i < bgEmotes.Length; i++)
        {
            if(info.charClass == ClassHier.Rich)
            {
                if(bgSprites.richBg == null) { bgEmotes[i].TurnOffEmoteSprRend(); }
                else { bgEmotes[i].SetUpBgEmote(info); }
            }
            if (info.charClass == ClassHier.Poor)
            {
                if(bgSprites.poorBg == null) { bgEmotes[i].TurnOffEmoteSprRend(); }
                else { bgEmotes[i].SetUpBgEmote(info); }
            }
        }
    }

    public void ChangeBgEmote(CharacterInfo info, SO_Backgrounds bgEmote)
    {
        // A null set returns before any emote is changed. Otherwise the same set is forwarded to
        // every collected emote.
        if(bgEmote == null) { return; }
        for (int i = 0; i < bgEmotes.Length; i++)
        {
            bgEmotes[i].ChangeBgEmote(info, bgEmote);
        }
    }

    public void TurnOnOffEmotes(bool isOn)
    {
        for (int i = 0; i < bgEmotes.Length; i++)
        {
            if (isOn) { bgEmotes[i].TurnOnEmote();  }
            else{ bgEmotes[i].TurnOffEmote(); }
        }
    }
}
