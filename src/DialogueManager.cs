/*
 * Positions and sizes the two speech balloons, top and bottom, in response to Yarn Spinner
 * commands. Start moves both dialogue roots to the origin and finds each balloon child by name.
 * The commands then move a root to a world point given in hundredths, converted to screen space,
 * and change the balloon width while keeping its height.
 */
using System.Globalization;
using UnityEngine;
using Yarn.Unity;

public class DialogueManager : SingletonMonoBehaviour<DialogueManager>
{
    [SerializeField] RectTransform topDia, topDiaBalloon, botDia, botDiaBalloon;

    void Start()
    {
        ResetBalloonLocation("top");
        ResetBalloonLocation("bot");

        // Searches the whole hierarchy under topDia, including topDia itself. If several children
        // are named TopBalloon, the last one found wins.
        RectTransform[] r = topDia.gameObject.GetComponentsInChildren<RectTransform>();
        foreach (RectTransform t in r)
        {
            if (t.name == "TopBalloon")
            {
                topDiaBalloon = t;
            }
        }

        RectTransform[] b = botDia.gameObject.GetComponentsInChildren<RectTransform>();
        foreach (RectTransform t in b)
        {
            if (t.name == "BottomBalloon")
            {
                botDiaBalloon = t;
            }
        }
    }

    [YarnCommand("resetBalloon")]
    void ResetBalloonLocation(string isTop)
    {
        // Any value other than "top" resets the bottom dialogue.
        if (isTop == "top")
        {
            topDia.position = new Vector3(0, 0, 0);
        }
        else
        {
            botDia.position = new Vector3(0, 0, 0);
        }
    }

    [YarnCommand("moveBalloon")]
    public void MoveResizeBalloon(string name, string xNeg, string xPos, string yNeg, string yPos, string width)
    {
        int syncXdir = 1;
        int syncYdir = 1;
        if (xNeg == "neg")
        {
            syncXdir = -1;
        }
        if (yNeg == "neg")
        {
            syncYdir = -1;
        }
        Vector3 rndrPos = Camera.main.WorldToScreenPoint(new Vector3(syncXdir * float.Parse(xPos) / 100, syncYdir * float.Parse(yPos, NumberStyles.Float) / 100, 0));
        // A name other than "top" or "bot" computes the position and then does nothing.
        if (name == "top")
        {
            ChangeBalloon(topDia, topDiaBalloon, rndrPos, float.Parse(width));
        }
        if (name == "bot")
        {
            ChangeBalloon(botDia, botDiaBalloon, rndrPos, float.Parse(width));
        }
    }

    private void ChangeBalloon(RectTransform rect, RectTransform balloon, Vector3 v3, float width)
    {
        rect.position = v3;
        // Only the width changes; the balloon's current height is kept.
        balloon.sizeDelta = new Vector2(width, balloon.sizeDelta.y);
    }

    [YarnCommand("widthBalloon")]
    public void ResizeBalloon(string isTop, string width) //yarn command
    {
        if (isTop == "top")
        {
            topDiaBalloon.sizeDelta = new Vector2(float.Parse(width), topDiaBalloon.sizeDelta.y);
        }
        else
        {
            botDiaBalloon.sizeDelta = new Vector2(float.Parse(width), botDiaBalloon.sizeDelta.y);
        }
    }
}
