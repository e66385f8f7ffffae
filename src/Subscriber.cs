/*
 * A pooled sprite that rises and fades. StartAnimation picks a random look and starts a movement
 * loop and a fade loop. When the fade reaches a set alpha, the movement loop ends and Disappear
 * resets the object and returns it to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Subscriber : MonoBehaviour
{
    [Header("Basic Information")]
    public string ObjectName;
    public SpriteRenderer SubscriberImage;
    public List<Sprite> RandomSubscriber = new List<Sprite>();
    public bool isActive;
    public float Speed;

    public void StartAnimation()
    {
        int RandomImage = Random.Range(0, RandomSubscriber.Count);
        SubscriberImage.sprite = RandomSubscriber[RandomImage];
        StartCoroutine("SubscriberAnimation");
        StartCoroutine("Alpha");
    }

    IEnumerator SubscriberAnimation()
    {
        while (isActive)
        {
            // Moves Speed units per frame, so the distance covered depends on the number of frames
            // rather than on time.
            transform.Translate(Vector3.up * Speed);
            yield return null;
        }
        Disappear();
    }

    IEnumerator Alpha()
    {
        while (gameObject.activeSelf)
        {
            // Alpha drops by one step of 255 each frame; starting from the full white that
            // Disappear restores, it reaches 50 after 205 frames.
            SubscriberImage.color -= new Color32(0, 0, 0, 1);
            if (SubscriberImage.color == new Color32(255, 255, 255, 50))
            {
                isActive = false;
            }
            yield return null;
        }
    }

    public void Disappear()
    {
        SubscriberImage.color = new Color32(255, 255, 255, 255);
        // Setting isActive back to true lets the movement loop run again the next time the object
        // is used.
        isActive = true;
        ObjectPool.Instance.PushToPool(ObjectName, gameObject);
        gameObject.SetActive(false);
    }
}
