/*
 * Owns a music AudioSource, an SFX AudioSource and a volume slider. It exposes playSound, playBGM
 * and stopSound as Yarn commands, so dialogue scripts can start audio by name. The SFX source's
 * volume acts as the master value: Update copies it into the slider and the music source every
 * frame. The volume buttons write that value to SaveManager, and SaveManager.Load restores it
 * through SetSoundLevel.
 */
using UnityEngine;
using Yarn.Unity;
using UnityEngine.UI;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    [SerializeField] private AudioSource musicAud;
    [SerializeField] private AudioSource SFXAud;

    [Header("Sound UI")]
    [SerializeField] private Slider soundSlider;

    [Header("BGM")]
    [SerializeField] private AudioClip openingElevator;
    [SerializeField] private AudioClip distortedElevator;
    [SerializeField] private AudioClip hospitalBGM;
    [SerializeField] private AudioClip homeBGM;
    [SerializeField] private AudioClip neighbourhoodBGM;
    [SerializeField] private AudioClip officeBGM;
    [SerializeField] private AudioClip incidentBGM;

    [Header("Sound FX")]
    [SerializeField] private AudioClip gameStart;
    [SerializeField] private AudioClip elevatorOpen;
    [SerializeField] private AudioClip elevatorDing;
    [SerializeField] private AudioClip footsteps;
    [SerializeField] private AudioClip rollDice;
    [SerializeField] private AudioClip diceBeep;
    [SerializeField] private AudioClip glassCrack;
    [SerializeField] private AudioClip glassBreak;
    [SerializeField] private AudioClip fallingSound;
    [SerializeField] private AudioClip goodPing;
    [SerializeField] private AudioClip badPing;
    [SerializeField] private AudioClip gradCheer;
    [SerializeField] private AudioClip gaspShock;
    [SerializeField] private AudioClip disaster;
    [SerializeField] private AudioClip babyWhine;

    // Update is called once per frame
    private void Update()
    {
        // This runs every frame, so the slider always shows SFXAud.volume. Moving the slider is
        // overwritten on the next frame unless something also sets SFXAud.volume. Any separate
        // change to the music volume is also replaced by the SFX volume.
        soundSlider.value = SFXAud.volume;
        musicAud.volume = SFXAud.volume;
    }

    [YarnCommand("playSound")]
    public void PlaySound(string soundName)
    {
        // Stop cuts off any effect still playing, including earlier PlayOneShot sounds, so only
        // one effect is heard at a time. An unknown name falls to default, which leaves the SFX
        // source stopped and silent.
        SFXAud.Stop();
        switch (soundName)
        {
            case "gameStart":
                SFXAud.PlayOneShot(gameStart);
                break;
            case "elevatorOpen":
                SFXAud.PlayOneShot(elevatorOpen);
                break;
            case "elevatorDing":
                SFXAud.PlayOneShot(elevatorDing);
                break;
            case "footsteps":
                SFXAud.PlayOneShot(footsteps);
                break;
            case "rollDice":
                SFXAud.PlayOneShot(rollDice);
                break;
            case "diceBeep":
                SFXAud.PlayOneShot(diceBeep);
                break;
            case "glassCrack":
                SFXAud.PlayOneShot(glassCrack);
                break;
            case "glassBreak":
                SFXAud.PlayOneShot(glassBreak);
                break;
            case "fallingSound":
                SFXAud.PlayOneShot(fallingSound);
                break;
            case "goodPing":
                SFXAud.PlayOneShot(goodPing);
                break;
            case "badPing":
                SFXAud.PlayOneShot(badPing);
                break;
            case "gradCheer":
                SFXAud.PlayOneShot(gradCheer);
                break;
            case "gaspShock":
                SFXAud.PlayOneShot(gaspShock);
                break;
            case "disaster":
                SFXAud.PlayOneShot(disaster);
                break;
            case "babyWhine":
                SFXAud.PlayOneShot(babyWhine);
                break;
            default:
                break;
        }
    }

    [YarnCommand("playBGM")]
    public void PlayBGM(string bgm)
    {
        // The music stops before the clip is swapped. For an unknown key the clip is left as it
        // was, so the Play call at the end restarts the previous track from the beginning.
        musicAud.Stop();
        switch (bgm)
        {
            case "opElevator":
                musicAud.clip = openingElevator;
                break;
            case "disElevator":
                musicAud.clip = distortedElevator;
                break;
            case "hospitalBGM":
                musicAud.clip = hospitalBGM;
                break;
            case "homeBGM":
                musicAud.clip = homeBGM;
                break;
            case "neighbourhoodBGM":
                musicAud.clip = neighbourhoodBGM;
                break;
            case "officeBGM":
                musicAud.clip = officeBGM;
                break;
            case "incidentBGM":
                musicAud.clip = incidentBGM;
                break;
            default:
                break;
        }
        // This also runs after the default case, and it starts the current clip whether or not one
        // was just assigned.
        musicAud.Play();
    }

    [YarnCommand("stopSound")]
    public void StopAllSound()
    {
        // Stops both sources at once; the next PlayBGM or PlaySound starts them again.
        SFXAud.Stop();
        musicAud.Stop();
    }

    public void AddSoundButton()
    {
        // Steps both sources up by 0.1, so a volume of 0.5 becomes 0.6. The SFX value is then
        // stored in SaveManager and written to disk straight away.
        SFXAud.volume += 0.1f;
        musicAud.volume += 0.1f;
        if(SFXAud.volume > 100.0f)
        {
            SFXAud.volume = 100.00f;
            musicAud.volume = 100.00f;
        }
        SaveManager.Instance.dataInfo.soundLevel = SFXAud.volume;
        SaveManager.Instance.Save();
    }

    public void DeleteSoundButton()
    {
        // Works like AddSoundButton in reverse: both sources drop by 0.1, and a result below zero
        // sets both to 0. For example, 0.05 would become -0.05 and is reset to 0 before being
        // saved.
        SFXAud.volume -= 0.1f;
        musicAud.volume -= 0.1f;
        if(SFXAud.volume < 0.0f)
        {
            SFXAud.volume = 0.0f;
            musicAud.volume = 0.0f;
        }
        // Each press writes the file, so the saved level always matches the last button press.
        SaveManager.Instance.dataInfo.soundLevel = SFXAud.volume;
        SaveManager.Instance.Save();
    }

    /// <summary>
    /// Sets both sources without saving. SaveManager.Load calls this to restore the stored level,
    /// and nothing is written back.
    /// </summary>
    public void SetSoundLevel(float soundLevel)
    {
        SFXAud.volume = soundLevel;
        musicAud.volume = soundLevel;
    }
}
