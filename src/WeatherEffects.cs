/*
 * Shows a weather sprite whose motion comes from an ObjSimpleMovement on the same object. Awake
 * applies the chosen effect and then stops it, so the weather stays idle until TurnOnWeather.
 * Every method does nothing when that component is missing.
 */
using UnityEngine;

public class WeatherEffects : MonoBehaviour
{
    [Header("Weather")]
    [SerializeField]
    private WeatherFX weather = WeatherFX.Snow;

    private ObjSimpleMovement osm;

    [SerializeField]
    private SpriteRenderer sprRend;

    [Header("Sprites for Weather")]
    [SerializeField]
    private Sprite snowFx;

    private void Awake()
    {
        osm = this.GetComponent<ObjSimpleMovement>();
        // The renderer on this object is used only when none was assigned in the Inspector.
        if (sprRend == null) sprRend = this.GetComponent<SpriteRenderer>();

        SetWeather();
        TurnOffWeather();
    }

    public void SetWeather()
    {
        if (osm == null)
            return;

        // Snow gets its sprite and snow motion; any other value clears the sprite and resets the
        // movement.
        if(weather == WeatherFX.Snow)
        {
            sprRend.sprite = snowFx;
            osm.SetSnow();
        }
        else
        {   sprRend.sprite = null;
            osm.ResetAll();
        }
    }

    public void TurnOnWeather()
    {
        if (osm == null)
            return;

        osm.isMoving = true;
    }

    public void TurnOffWeather()
    {
        if (osm == null)
            return;

        osm.isMoving = false;
    }
}
