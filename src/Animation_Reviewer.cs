/*
 * Shows one pooled review card. It sets the title, a random avatar, a review line picked from a
 * band by the rating, and whole and half stars. It waits three seconds, then fades and drifts
 * upward until the fade clears isActive. The card then hands off to the next queued reviewer in
 * MenuManager and returns itself to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Animation_Reviewer : MonoBehaviour
{
    [Header("ObjectPool Information")]
    public string ObjectName;

    [Header("Setting Information")]
    public string Title;
    public float RatingNumber;
    public bool isActive;
    public float Speed;

    [Header("Show Information")]
    public Image Background;
    public Image SubscriberImage;
    public List<Sprite> RandomSubscriber = new List<Sprite>();
    public List<GameObject> Rating = new List<GameObject>();
    public Text GameTitle;
    public GameObject HalfRating;
    public Text Review;

    public void StartAnimation()
    {
        GameTitle.text = Title;

        int randomImage = Random.Range(0, RandomSubscriber.Count);
        SubscriberImage.sprite = RandomSubscriber[randomImage];

        // The integer rating selects a band of ten review lines, for example 3.7 gives indices 30
        // to 39; a rating below 1 gives 0, raised to 1, so indices 1 to 9.
        int startNumber = ((int)RatingNumber * 10);
        int endNumber = ((int)RatingNumber * 10) + 10;

        if (startNumber == 0)
            startNumber = 1;

        int randomReview = Random.Range(startNumber, endNumber);
        Review.text = string.Format("{0}", TranslateManager.Instance.Review_Words[TranslateManager.Instance.MyLanguageNumber][randomReview]);

        int number = (int)RatingNumber;
        HalfRating.SetActive(false);

        for (int i = 0; i < Rating.Count; i++)
            Rating[i].SetActive(false);

        // Turns on one star per whole point and subtracts each from RatingNumber, which leaves the
        // fractional part in the field, for example 3.7 leaves 0.7.
        for (int i = 0; i < number; i++)
        {
            Rating[i].SetActive(true);
            RatingNumber--;
        }

        // Only a remainder above 0.5 shows the half star; 3.5 shows three stars and no half.
        if (RatingNumber > 0.5)
            HalfRating.SetActive(true);

        StartCoroutine("SubscriberAnimation");
    }

    IEnumerator SubscriberAnimation()
    {
        WaitForSeconds Delay = new WaitForSeconds(3);
        bool StartNew = true;

        while (isActive)
        {
            if (StartNew)
            {
                // The three-second pause happens once, before the fade starts; movement only
                // begins after it.
                yield return Delay;
                StartCoroutine("Alpha");
                StartNew = false;
            }
            
            // Moves Speed units per frame, so the drift speed depends on frame rate.
            transform.Translate(Vector3.up * Speed);
            yield return null;
        }

        Disappear();
    }

    IEnumerator Alpha()
    {
        while(gameObject.activeSelf)
        {
            // Lowers alpha by 3 of 255 per frame; from full alpha it takes about 60 frames to
            // reach 75, which ends the upward loop.
            Background.color = Background.color - new Color32(0, 0, 0, 3);

            if (Background.color == new Color32(255, 255, 255, 75))
                isActive = false;

            yield return null;
        }
    }

    public void Disappear()
    {
        // The card leaves MenuManager's queue first so index 0 is the next one waiting.
        MenuManager.Instance.Reviewer.Remove(this);

        if(MenuManager.Instance.Reviewer.Count > 0)
        {
            MenuManager.Instance.Reviewer[0].gameObject.SetActive(true);
            MenuManager.Instance.Reviewer[0].StartAnimation();
        }
        else if(MenuManager.Instance.Reviewer.Count == 0 && MenuManager.Instance.isReviewing)
        {
            MenuManager.Instance.isReviewing = false;
        }

        // Resets color, flag and position so a reused pooled card starts clean.
        Background.color = new Color32(255, 255, 255, 255);
        isActive = true;
        transform.position = new Vector3(0, 0, 0);
        ObjectPool.Instance.PushToPool(ObjectName, gameObject);

        gameObject.SetActive(false);
    }
}
