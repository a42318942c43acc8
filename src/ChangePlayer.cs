/*
 * Sets up the main character's face, hair and body for a given character, then lets one MC_ event
 * component and one disaster component adjust it. Awake finds the renderers by child name and
 * points playerChar at this object. SetupMC chooses the rich or poor sprite set by class and hands
 * the renderers to LooksManager, which assigns the sprites and then tints the face and hair. A
 * disaster handler runs only while its GameManager flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using static LooksManager;

public class ChangePlayer : MonoBehaviour
{
    [Header("Branching Event")]
    public EventCheck branching;
    public DisasterCheck disaster;

    [Header("PlayerChar")]
    public GameObject playerChar;
    SpriteRenderer face;
    SpriteRenderer hair;
    SpriteRenderer body;

    [Header("MC Sprite List")]
    public SO_MC_Sprites richMCSprites;
    public SO_MC_Sprites poorMCSprites;

    void Awake()
    {
        // Exact name matches decide which renderer fills each slot; the last match wins and a
        // missing name leaves the slot null.
        SpriteRenderer[] spriteRenderers = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();
        for (int a = 0; a < spriteRenderers.Length; a++)
        {
            if (spriteRenderers[a].gameObject.name == "Face"){ face = spriteRenderers[a]; }
            if (spriteRenderers[a].gameObject.name == "Hair"){ hair = spriteRenderers[a]; }
            if (spriteRenderers[a].gameObject.name == "Body"){ body = spriteRenderers[a]; }
        }
        // This replaces any object assigned in the Inspector with this component's own GameObject.
        playerChar = gameObject;
    }

    public void SetupMC(CharacterInfo thisCharInfo)
    {
        // Any class other than Rich uses poorMCSprites.
        if (thisCharInfo.charClass == ClassHier.Rich)
        {
            SetupPlayerAppearance(thisCharInfo, richMCSprites);
        }
        else
        {
            SetupPlayerAppearance(thisCharInfo, poorMCSprites);
        }
        // EventCheck.none and any value without a case fall through without changing anything.
        switch (branching)
        {
            case EventCheck.HospitalCheck:
                MC_HospitalCheck hospitalCheck = GetComponent<MC_HospitalCheck>();
                if (hospitalCheck != null){ hospitalCheck.ChangeMC(thisCharInfo); }
                break;
            case EventCheck.HouseCheck:
                MC_HouseCheck houseCheck = GetComponent<MC_HouseCheck>();
                if (houseCheck != null){ houseCheck.ChangeMC(thisCharInfo); }
                break;
            case EventCheck.EnvCheck:
                MC_EnvCheck envCheck = GetComponent<MC_EnvCheck>();
                if (envCheck != null){ envCheck.ChangeMC(thisCharInfo); }
                break;
            case EventCheck.GradCheck:
                MC_GradCheck gradCheck = GetComponent<MC_GradCheck>();
                if (gradCheck != null){ gradCheck.ChangeMC(thisCharInfo); }
                break;
            case EventCheck.JobCheck:
                MC_JobCheck jobCheck = GetComponent<MC_JobCheck>();
                if (jobCheck != null){ jobCheck.ChangeMC(thisCharInfo); }
                break;
            case EventCheck.Job2Check:
                MC_Job2Check job2Check = GetComponent<MC_Job2Check>();
                if (job2Check != null){ job2Check.ChangeMC(thisCharInfo); }
                break;
            case EventCheck.NatDiCheck:
                MC_NatDiCheck natDiCheck = GetComponent<MC_NatDiCheck>();
                if (natDiCheck != null){ natDiCheck.ChangeMC(thisCharInfo); }
                break;
        }
        if(disaster != DisasterCheck.none)
        {
            switch (disaster)
            {
                case DisasterCheck.ParentSick:
                    // Skipped unless GameManager reports a sick parent, even when disaster is
                    // ParentSick.
                    if (GameManager.Instance.isParentSick)
                    {
                        MC_ParentSick parentSick = GetComponent<MC_ParentSick>();
                        if (parentSick != null) { parentSick.ChangeMC(thisCharInfo); }
                    }
                    break;
                case DisasterCheck.Burglary:
                    if (GameManager.Instance.isBurglared)
                    {
                        MC_Burglary burglary = GetComponent<MC_Burglary>();
                        if (burglary != null) { burglary.ChangeMC(thisCharInfo); }
                    }
                    break;
            }
        }
    }

   

    public void SetupPlayerAppearance(CharacterInfo thisCharInfo, SO_MC_Sprites MCSprites)
    {
        // A null sprite set skips both the sprite assignment and the tint, so the character keeps
        // its previous look.
        if(MCSprites == null) { return; }
        // Sprites are assigned before the tint. The renderers passed in are the ones found in
        // Awake and may be null.
        LooksManager.Instance.SetupPlayerAppearance(thisCharInfo, MCSprites, face, hair, body);
        LooksManager.Instance.TintFaceHair(thisCharInfo, face, hair);
    }

    /// <summary>
    /// Changes only alpha on each renderer that was found, so a later full colour assignment can
    /// overwrite it.
    /// </summary>
    public void ShowHideCharacter(float alphaNum)
    {
        if(face != null)
        {
            Color currentColor = face.color;
            currentColor.a = alphaNum;
            face.color = currentColor;
        }
        if(hair != null)
        {
            Color currentColor = hair.color;
            currentColor.a = alphaNum;
            hair.color = currentColor;
        }
        if(body != null)
        {
            Color currentColor = body.color;
            currentColor.a = alphaNum;
            body.color = currentColor;
        }
    }
}
