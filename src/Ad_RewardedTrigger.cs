/*
 * Runs two timed reward panels, FreeReview and Subsidy, each with the same cycle. A panel slides
 * to its target at 10 units per second, counts its timer down while draining a fill bar, resets
 * that timer, then slides back at 5 units per second. On return it resets the matching AdManager
 * ad timer and restarts that countdown. The Request methods either grant the reward at once (no-ad
 * users, and new players for FreeReview) or flag AdManager and show a rewarded video. FreeReviewOn
 * drives the active review effect, spawning pooled subscriber icons until its timer or
 * AdManager.Subscriber runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ad_RewardedTrigger : MonoBehaviour
{
    [Header("FreeReview UI Animation")]
    public GameObject FreeReview;
    public bool isFreeReviewOn;
    /// <summary>
    /// Seconds left on the FreeReview panel; the _Reset value restores it and also serves as the
    /// fill-bar divisor, so it must be non-zero.
    /// </summary>
    public float FreeReview_TimeLapsed;
    public float FreeReview_TimeLapsed_Reset;
    public Image FreeReview_Fillbar;
    public RectTransform FreeReviewtargetPos;
    public RectTransform FreeRevieworiginalPos;
    public GameObject Guide;

    [Header("FreeReview Animation")]
    public Ad_RewardedTrigger FreeReview_On_GameObject;
    public Text Viewer;
    public float FreeReview_On;
    public float FreeReview_On_Reset;
    public Image FreeReview_On_Fillbar;
    public GameObject Active;

    [Header("Subsidy UI Animation")]
    public GameObject Subsidy;
    public GameObject GetSubsidy;
    public bool isSubsidyOn;
    public float Subsidy_TimeLapsed;
    public float Subsidy_TimeLapsed_Reset;
    public Image Subsidy_Fillbar;
    public RectTransform SubsidytargetPos;
    public RectTransform SubsidyoriginalPos;
    public ButtonEvent ShakeEffect;
    public EffectManager Round1;
    public EffectManager Round2;
    public EffectManager Round3;

    #region <FreeReview>
    /// <summary>
    /// Entry point for the FreeReview cycle; it activates the panel before the coroutine moves it,
    /// and isFreeReviewOn stays true until FreeReviewPanelBack finishes.
    /// </summary>
    public void FreeReviewMovingCoroutine()
    {
        FreeReview.SetActive(true);
        isFreeReviewOn = true;
        // Coroutines are started by name string, so renaming any of these IEnumerator methods
        // silently breaks the chain.
        StartCoroutine("FreeReviewMovingPanel");
    }

    IEnumerator FreeReviewMovingPanel()
    {
        bool isMoving = true;

        while (isMoving)
        {
            Vector3 dif = FreeReviewtargetPos.transform.position - FreeReview.transform.position;

            Vector3 direction = dif.normalized;
            float distance = dif.magnitude;

            // Each frame moves at most 10 * deltaTime units, for example 0.2 units at 0.02 s per
            // frame; when the remaining distance fits in one step the panel moves exactly that far
            // and the loop ends, so it never overshoots.
            if (distance > 10 * Time.deltaTime)
                direction *= (10 * Time.deltaTime);
            else
            {
                direction *= distance;
                isMoving = false;
            }

            FreeReview.transform.position += direction;

            yield return null;
        }

        // The countdown starts only after the panel has arrived.
        StartCoroutine("FreeReviewTimePass");
    }

    IEnumerator FreeReviewTimePass()
    {
        while (FreeReview_TimeLapsed > 0)
        {
            FreeReview_TimeLapsed -= Time.deltaTime;

            // Fill shows the remaining fraction, for example 3 of 10 seconds left gives 0.3; the
            // last frame can push it slightly below zero.
            FreeReview_Fillbar.fillAmount = FreeReview_TimeLapsed / FreeReview_TimeLapsed_Reset;

            yield return null;
        }

        // The timer is restored before the return slide, so the next cycle starts full.
        FreeReview_TimeLapsed = FreeReview_TimeLapsed_Reset;

        StartCoroutine("FreeReviewPanelBack");
    }

    public void Request_FreeReview()
    {
        // No-ad users skip the video and get the effect directly in the else branch below.
        if (!IAPManager.Instance.isNoAdUser)
        {
            // New players also get the effect without a video.
            if (DataManager.Instance.isNew)
            {
                // Subscribers (300 to 9999, since the int max is exclusive) are added only when no
                // review effect is already running, so repeated requests don't stack.
                if (!AdManager.Instance.FreeReviewEffect_On)
                    AdManager.Instance.Subscriber += UnityEngine.Random.Range(300, 10000);

                AdManager.Instance.FreeReviewEffect_On = true;
                // Picks a random game from the player's company; the list must be non-empty or the
                // index throws.
                AdManager.Instance.WhichGame = GroupManager.Instance.Player.MyCompany.CompanyGame[UnityEngine.Random.Range(0, GroupManager.Instance.Player.MyCompany.CompanyGame.Count)];
                AdManager.Instance.WhichGame.InfluenceMarketing();

                // At tutorial step 9.1 the request also shows the guide and advances the tutorial
                // to 9.2.
                if (TutorialManager.Instance.TutorialNumber == 9.1f)
                {
                    Guide.SetActive(true);
                    TutorialManager.Instance.TutorialNumber = 9.2f;
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
            else
            {
                if (AdManager.Instance.isRVReady)
                {
                    // The flag is set before the video is shown so AdManager knows which reward to
                    // grant.
                    AdManager.Instance.FreeReviewEffectReady = true;
                    AdManager.Instance.ShowRewardedVideo();
                }
                else
                {
                    // With no video ready, alarm 4 is raised instead.
                    AlarmManager.Instance.CheckAlarm(4);
                }
            }
        }
        else
        {
            if (!AdManager.Instance.FreeReviewEffect_On)
                AdManager.Instance.Subscriber += UnityEngine.Random.Range(300, 10000);

            AdManager.Instance.FreeReviewEffect_On = true;
            AdManager.Instance.WhichGame = GroupManager.Instance.Player.MyCompany.CompanyGame[UnityEngine.Random.Range(0, GroupManager.Instance.Player.MyCompany.CompanyGame.Count)];
            AdManager.Instance.WhichGame.InfluenceMarketing();
        }
    }

    /// <summary>
    /// Anchor points where subscriber icons spawn; SubscriberTime is the countdown in seconds to
    /// the next spawn.
    /// </summary>
    public List<Transform> Subscriber = new List<Transform>();
    public float SubscriberTime = 1;

    IEnumerator FreeReviewOn()
    {
        // Ends when either the effect timer expires or AdManager's subscriber count reaches zero.
        while (FreeReview_On > 0 && AdManager.Instance.Subscriber > 0)
        {
            // Formats with thousands separators, for example 12345 becomes 12,345, and shows 0 for
            // zero.
            Viewer.text = string.Format("{0:###,##0}", AdManager.Instance.Subscriber);
            FreeReview_On -= Time.deltaTime;

            FreeReview_On_Fillbar.fillAmount = FreeReview_On / FreeReview_On_Reset;
            // Spins the Active graphic 5 degrees per frame, so its speed depends on frame rate.
            Active.transform.Rotate(Vector3.forward, 5, Space.World);

            SubscriberTime -= Time.deltaTime;

            // About once per second a pooled Subscriber icon pops out at a random anchor; the
            // anchor list must be non-empty.
            if (SubscriberTime <= 0)
            {
                GameObject Target = ObjectPool.Instance.PopFromPool("Subscriber");
                Subscriber SubscriberIcon = Target.GetComponent<Subscriber>();

                int randomNumber = UnityEngine.Random.Range(0, this.Subscriber.Count);

                Target.transform.position = this.Subscriber[randomNumber].position;
                Target.SetActive(true);

                SubscriberIcon.StartAnimation();

                SubscriberTime = 1;
            }

            yield return null;
        }

        // Cleanup resets the timer, clears the effect flag and the subscriber count, restarts the
        // FreeReview ad countdown and hides this object.
        FreeReview_On = FreeReview_On_Reset;
        AdManager.Instance.FreeReviewEffect_On = false;
        AdManager.Instance.Subscriber = 0;
        AdManager.Instance.CountDown_FreeReview();
        gameObject.SetActive(false);
    }

    IEnumerator FreeReviewPanelBack()
    {
        bool isMoving = true;
       
        while (isMoving)
        {
            Vector3 dif = FreeRevieworiginalPos.transform.position - FreeReview.transform.position;

            Vector3 direction = dif.normalized;
            float distance = dif.magnitude;

            // The return slide moves at half the entry speed.
            if (distance > 5 * Time.deltaTime)
                direction *= (5 * Time.deltaTime);
            else
            {
                direction *= distance;
                isMoving = false;
            }

            FreeReview.transform.position += direction;

            yield return null;
        }

        // Snaps exactly onto the original position after the stepped movement.
        FreeReview.transform.position = FreeRevieworiginalPos.transform.position;
        // The ad timer is reset only once the panel is back, so the next offer counts down from
        // full.
        AdManager.Instance.FreeReviewAdTime = AdManager.Instance.FreeReviewAdTime_Reset;
        AdManager.Instance.CountDown_FreeReview();
        isFreeReviewOn = false;
        FreeReview.SetActive(false);
    }
    #endregion

    #region <Subsidy>
    /// <summary>
    /// Entry point for the Subsidy cycle, mirroring the FreeReview flow with its own fields.
    /// </summary>
    public void SubsidyMovingCoroutine()
    {
        Subsidy.SetActive(true);
        isSubsidyOn = true;
        StartCoroutine("SubsidyMovingPanel");
    }

    IEnumerator SubsidyMovingPanel()
    {
        bool isMoving = true;

        while (isMoving)
        {
            Vector3 dif = SubsidytargetPos.transform.position - Subsidy.transform.position;

            Vector3 direction = dif.normalized;
            float distance = dif.magnitude;

            if (distance > 10 * Time.deltaTime)
                direction *= (10 * Time.deltaTime);
            else
            {
                direction *= distance;
                isMoving = false;
            }

            Subsidy.transform.position += direction;

            yield return null;
        }

        StartCoroutine("SubsidyTimePass");
    }

    IEnumerator SubsidyTimePass()
    {
        while (Subsidy_TimeLapsed > 0)
        {
            Subsidy_TimeLapsed -= Time.deltaTime;

            Subsidy_Fillbar.fillAmount = Subsidy_TimeLapsed / Subsidy_TimeLapsed_Reset;

            yield return null;
        }

        Subsidy_TimeLapsed = Subsidy_TimeLapsed_Reset;

        StartCoroutine("SubsidyPanelBack");
    }

    /// <summary>
    /// Without no-ads, the reward goes through a rewarded video; otherwise it is granted at once.
    /// </summary>
    public void Request_Subsidy()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.SubsidyReady = true;
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            // Plays the celebration, the three round effects and the shake together.
            AcheivementManager.Instance.CelebratePlayer();
            GetSubsidy.SetActive(true);
            Round1.Animation();
            Round2.Animation();
            Round3.Animation();
            ShakeEffect.Shake();

            // Setting 0.1 s makes the countdown end almost immediately, so the panel slides back
            // right after the reward.
            Subsidy_TimeLapsed = 0.1f;
        }
    }

    IEnumerator SubsidyPanelBack()
    {
        bool isMoving = true;

        while (isMoving)
        {
            Vector3 dif = SubsidyoriginalPos.transform.position - Subsidy.transform.position;

            Vector3 direction = dif.normalized;
            float distance = dif.magnitude;

            if (distance > 5 * Time.deltaTime)
                direction *= (5 * Time.deltaTime);
            else
            {
                direction *= distance;
                isMoving = false;
            }

            Subsidy.transform.position += direction;

            yield return null;
        }

        Subsidy.transform.position = SubsidyoriginalPos.transform.position;
        // Mirrors FreeReviewPanelBack, resetting and restarting the Subsidy ad countdown.
        AdManager.Instance.SubsidyAdTime = AdManager.Instance.SubsidyAdTime_Reset;
        AdManager.Instance.CountDown_Subsidy();
        isSubsidyOn = false;
        Subsidy.SetActive(false);
    }
    #endregion
}
