/*
 * Turns each trigger on the character-setup panels into a choice. When the allowed player object
 * enters a working trigger, the player is stopped and the choice named by this object's name
 * (class, gender or skin tone) is written to CharInitManager with a matching sound.
 * CharInitSetupManager then moves on to the next panel. The NonBinary trigger works differently:
 * entering it only sets a flag, and the choice is made by pressing E while inside, which picks a
 * random gender and marks the character as non-binary. Sounds after the class choice depend on the
 * class already stored.
 */
using UnityEngine;

public class ColliderNewPanel : MonoBehaviour
{
    /// <summary>
    /// While this is false, every trigger entry is ignored.
    /// </summary>
    public bool isWorking = false;
    /// <summary>
    /// Selects which collider counts: "Player" when false, "PlayerTeleporter" when true.
    /// </summary>
    public bool isMovingTheBg = false;
    /// <summary>
    /// Set while a collider is inside the NonBinary trigger and read by TestNonBinaryOption.
    /// </summary>
    public bool isBinary = false;

    /// <summary>
    /// Only the class-choice trigger needs these: Elevator and Stairs swap the next two panels'
    /// sprites to their rich or poor versions.
    /// </summary>
    [Header("Other Panels to Switch - Panel1 Only")]
    public SpriteRenderer panel2Gender;
    public SpriteRenderer panel3Skintone;

    public Sprite panel2GenderPoor;
    public Sprite panel2GenderRich;
    public Sprite panel3SkinPoor;
    public Sprite panel3SkinRich;
    public SpriteRenderer panel3Shirt;

    void Update()
    {
        // Polled every frame; the call does nothing unless this is the NonBinary trigger with a
        // collider inside.
        if (Input.GetKeyDown(KeyCode.E))
        {
            TestNonBinaryOption();
        }
    }

    public void OnTriggerEnter2D (Collider2D collider)
    {
        if (!isWorking)
        {
            return;
        }

        if ((!isMovingTheBg && collider.gameObject.name == "Player") || (isMovingTheBg && collider.gameObject.name == "PlayerTeleporter"))
        {
            // No panel change happens here, so the player can walk through; the choice waits for
            // E.
            if (gameObject.name == "NonBinary")
            {
                isBinary = true;
                return;
            }
            else
            {
                // The Player object is stopped directly. The teleporter collider is not the
                // player, so in that case the player is found through the parent CharInitPanel.
                if (!isMovingTheBg)
                {
                    PlayerMoveCont pmc = collider.gameObject.GetComponent<PlayerMoveCont>();
                    if (pmc != null)
                    {
                        pmc.StopMovement();
                    }
                }
                else
                {
                    CharInitPanel cip = transform.parent.GetComponent<CharInitPanel>();
                    if (cip != null)
                    {
                        PlayerMoveCont pmc = cip.player.GetComponent<PlayerMoveCont>();
                        if (pmc != null)
                        {
                            pmc.StopMovement();
                        }
                    }
                }

                // The choice is read from this GameObject's name; a name outside these cases still
                // advances the panel without recording anything.
                switch (gameObject.name)
                {
                    case "Elevator":
                        // Storing the class here lets the later gender and skin panels play
                        // footsteps for Poor and the elevator sound for any other class.
                        CharInitManager.Instance.initClass = ClassHier.Rich;
                        panel2Gender.sprite = panel2GenderRich;
                        panel3Skintone.sprite = panel3SkinRich;

                        SoundManager.Instance.PlaySound("elevatorDing");
                        break;

                    case "Stairs":
                        CharInitManager.Instance.initClass = ClassHier.Poor;
                        panel2Gender.sprite = panel2GenderPoor;
                        panel3Skintone.sprite = panel3SkinPoor;

                        SoundManager.Instance.PlaySound("footsteps");
                        SoundManager.Instance.PlayBGM("disElevator");
                        break;

                    case "Female":
                        if (CharInitManager.Instance.initClass == ClassHier.Poor)
                        {
                            SoundManager.Instance.PlaySound("footsteps");
                        }
                        else
                        {
                            SoundManager.Instance.PlaySound("elevatorOpen");
                        }
                        CharInitManager.Instance.initGender = Gender.Female;
                        break;

                    case "Male":
                        if (CharInitManager.Instance.initClass == ClassHier.Poor)
                        {
                            SoundManager.Instance.PlaySound("footsteps");
                        }
                        else
                        {
                            SoundManager.Instance.PlaySound("elevatorOpen");
                        }
                        CharInitManager.Instance.initGender = Gender.Male;
                        break;

                    case "Light":
                        if (CharInitManager.Instance.initClass == ClassHier.Poor)
                        {
                            SoundManager.Instance.PlaySound("footsteps");
                        }
                        else
                        {
                            SoundManager.Instance.PlaySound("elevatorOpen");
                        }
                        CharInitManager.Instance.initSkin = Skintone.Light;
                        break;
                    case "Dark":
                        if (CharInitManager.Instance.initClass == ClassHier.Poor)
                        {
                            SoundManager.Instance.PlaySound("footsteps");
                        }
                        else
                        {
                            SoundManager.Instance.PlaySound("elevatorOpen");
                        }
                        CharInitManager.Instance.initSkin = Skintone.Dark;
                        break;
                }

                CharInitSetupManager.Instance.MoveOntoNextPanel();
            }
        }
    }

    public void OnTriggerExit2D (Collider2D collider)
    {
        // Any collider leaving clears the flag, whatever its name.
        if (gameObject.name == "NonBinary")
        {
            isBinary = false;
        }
    }

    public void TestNonBinaryOption()
    {
        if (isBinary && gameObject.name == "NonBinary")
        {
            CharInitPanel cip = transform.parent.GetComponent<CharInitPanel>();
            if (cip != null)
            {
                PlayerMoveCont pmc = cip.player.GetComponent<PlayerMoveCont>();
                if (pmc != null)
                {
                    pmc.StopMovement();
                }
            }
            // Range with int arguments excludes the upper bound, so randInt is 0 or 1, cast
            // straight to Gender as the stored gender.
            int randInt = Random.Range(0, 2);
            CharInitManager.Instance.initGender = (Gender)randInt;
            CharInitManager.Instance.isNonBinary = true;
            CharInitSetupManager.Instance.MoveOntoNextPanel();
        }
    }
}
