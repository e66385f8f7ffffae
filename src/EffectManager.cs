using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    // One ring around a reward: shows, grows from nothing to full size in 20 frames, then hides.
    public void Animation()
    {
        gameObject.SetActive(true);
        StopCoroutine("Ring");
        StartCoroutine("Ring");
    }

    IEnumerator Ring()
    {
        transform.localScale = new Vector3(0f, 0f, 1f);

        while (transform.localScale.x < 1f)
        {
            float value = transform.localScale.x + 0.05f;
            transform.localScale = new Vector3(value, value, 1f);
            yield return null;
        }

        gameObject.SetActive(false);
    }

    // Spins the loading icon; it stops when the icon is hidden.
    IEnumerator Rotate()
    {
        while (gameObject.activeSelf)
        {
            transform.Rotate(Vector3.forward, -5);
            yield return null;
        }
    }
}
