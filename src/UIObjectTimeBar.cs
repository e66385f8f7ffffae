using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bar of a game in development: its name, the time left and a fill that grows as the time runs
/// out. Its speed-up button (Admanager_Game_Complete) is a child that reads Game.
/// </summary>
public class UIObjectTimeBar : MonoBehaviour
{
    public GameInformation Game;

    [Header("Show Information")]
    public Text GameName;
    public Text TimeLeft;
    public Image TimeBar;

    public void CheckTimeLeft()
    {
        GameName.text = Game.GameName;
        StartCoroutine("TimeLeftCheck");
    }

    // Redrawn every frame until the development ends; the list stops it before pooling the bar.
    IEnumerator TimeLeftCheck()
    {
        while (true)
        {
            TimeLeft.text = NewProjectPoint.TimeText(Game.TimeToDevelpement);
            if (Game.TimeToDevelpement_Setting > 0)
            {
                TimeBar.fillAmount = 1 - Game.TimeToDevelpement / Game.TimeToDevelpement_Setting;
            }
            if (!Game.isOnDevelopement)
            {
                TimeBar.fillAmount = 1;
                yield break;
            }
            yield return null;
        }
    }
}
