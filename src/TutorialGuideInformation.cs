/*
 * Shows a tutorial guide and pulses its highlight. Active makes the guide visible in a fixed red
 * and starts the pulse once, guarded by isEffect. InActive hides the guide and clears the guard so
 * that the next Active can restart the pulse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialGuideInformation : MonoBehaviour
{
    public float CurrentTutorialGuideNumber;
    public float NextTutorialGuideNumber;
    [Header("Tutorial Guide UI")]
    public bool isTutorialGuide;
    bool isEffect;
    public Image Guide;
    public bool isUp;
    public bool isDown;

    public void Active()
    {
        gameObject.SetActive(true);
        Guide.color = new Color32(176, 42, 51, 255);
        if(!isEffect)
        {
            StartCoroutine("DecoLightFadeIn");
            isEffect = true;
        }
    }

    public void InActive()
    {
        isEffect = false;
        gameObject.SetActive(false);
    }

    IEnumerator DecoLightFadeIn()
    {
        while (true)
        {
            // Alpha bounces between 255 and 55 in steps of 10, so each half of the pulse takes 20
            // frames; isDown and isUp hold the direction between the two end points.
            if(Guide.color == new Color32(176, 42, 51, 255))
            {
                isUp = false;
                isDown = true;
            } 

            if(Guide.color == new Color32(176, 42, 51, 55))
            {
                isDown = false;
                isUp = true;
            }

            if(isDown)
            {
                Guide.color -= new Color32(0, 0, 0, 10);
            }
            if(isUp)
            {
                Guide.color += new Color32(0, 0, 0, 10);
            }

            yield return null;
        }
    }
}
