/*
 * Runs a step-by-step tutorial for new players by showing and hiding scene objects and guide
 * images according to a float progress value. TutorialNumber holds the step in its whole part and
 * the sub-step in its fraction; for example, 3.2 is sub-step 2 of step 3. GuideImage_Open uses
 * that value to choose the visible panel, progress marker, extra objects and active guide image.
 * GuideImage_Close hides one sub-step's guide and often rewinds the number to a base sub-step.
 * From 3.4 and 8.4 it moves to the next step and calls GuideImage_Open again.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    [Header("Basic UI")]
    public GameObject FinalGuide;
    public GameObject TutorialIntroduction;
    public GameObject Greeting;
    /// <summary>
    /// One panel per step, at index n-1 for step n. Opening step n shows its panel and hides all
    /// lower indexes.
    /// </summary>
    public List<GameObject> TutorialList = new List<GameObject>();
    public List<GameObject> Tutorial1HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial2HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial5HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial6HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial7HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial8HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial9HideInspector = new List<GameObject>();
    public List<GameObject> Tutorial10HideInspector = new List<GameObject>();
    /// <summary>
    /// Holds markers at index step minus 2. Step n turns ProgressList[n-2] on, and nothing here
    /// turns a marker off.
    /// </summary>
    public List<GameObject> ProgressList = new List<GameObject>();
    /// <summary>
    /// GuideImage_Close addresses these by list position, so reordering the list changes which
    /// guide each sub-step touches. GuideImage_Open instead compares each entry's
    /// CurrentTutorialGuideNumber.
    /// </summary>
    public List<TutorialGuideInformation> GuideImage = new List<TutorialGuideInformation>();
    /// <summary>
    /// HideDuringTutorial is hidden while a new player is in the tutorial, and shown after step 11
    /// or for returning players. HideAfterTutorial is set the opposite way.
    /// </summary>
    public List<GameObject> HideDuringTutorial = new List<GameObject>();
    public List<GameObject> HideAfterTutorial = new List<GameObject>();

    [Header("Current Tutorial")]
    public float TutorialNumber;
    /// <summary>
    /// Set in Awake; the last instance to wake wins.
    /// </summary>
    public static TutorialManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void GuideImage_Open()
    {
        // Only a new player gets the tutorial layout; everyone else gets the final layout in the
        // else branch.
        if (DataManager.Instance.isNew)
        {
            MenuManager.Instance.BottomPanel.SetActive(false);
            MenuManager.Instance.TutorialProgressBar.SetActive(true);

            // At exactly 1, the greeting stays and the introduction is not opened; any other value
            // swaps the greeting for the introduction.
            if (TutorialNumber != 1)
            {
                Greeting.SetActive(false);
                TutorialIntroduction.SetActive(true);
            }
            // These loops run on every open, so the finish block further down must come after them
            // to show HideDuringTutorial again.
            for (int i = 0; i < HideDuringTutorial.Count; i++)
            {
                HideDuringTutorial[i].SetActive(false);
            }
            for (int i = 0; i < HideAfterTutorial.Count; i++)
            {
                HideAfterTutorial[i].SetActive(true);
            }

            #region Tutorial2

            // Step 2 reveals its extra objects one by one: 2.1 shows index 0, 2.2 shows indexes 0
            // and 1, and 2.3 shows the whole list. Exactly 2.0 shows none of them.
            if (TutorialNumber < 3 && TutorialNumber >= 2)
            {
                if (TutorialNumber == 2.1f)
                {
                    Tutorial2HideInspector[0].SetActive(true);
                }
                if (TutorialNumber == 2.2f)
                {
                    Tutorial2HideInspector[0].SetActive(true);
                    Tutorial2HideInspector[1].SetActive(true);
                }
                if (TutorialNumber == 2.3f)
                {
                    for (int i = 0; i < Tutorial2HideInspector.Count; i++)
                    {
                        Tutorial2HideInspector[i].SetActive(true);
                    }
                }

                TutorialList[1].SetActive(true);
                ProgressList[0].SetActive(true);

                TutorialList[0].SetActive(false);
            }

            #endregion
            #region Tutorial3

            if (TutorialNumber < 4 && TutorialNumber >= 3)
            {
                // From step 3 on, every step-2 object is shown again each time the guide opens.
                for (int i = 0; i < Tutorial2HideInspector.Count; i++)
                {
                    Tutorial2HideInspector[i].SetActive(true);
                }

                TutorialList[2].SetActive(true);
                ProgressList[1].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
            }

            #endregion
            #region Tutorial4

            // Step 4 has no extra object list and only switches panel and marker.
            if (TutorialNumber < 5 && TutorialNumber >= 4)
            {
                TutorialList[3].SetActive(true);
                ProgressList[2].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
            }

            #endregion
            #region Tutorial5

            // Steps 5 to 10 follow one pattern: show that step's object list, TutorialList[n-1]
            // and ProgressList[n-2], then hide the lower panels. For example, 7.1 shows
            // TutorialList[6] and ProgressList[5].
            if (TutorialNumber < 6 && TutorialNumber >= 5)
            {
                for (int i = 0; i < Tutorial5HideInspector.Count; i++)
                {
                    Tutorial5HideInspector[i].SetActive(true);
                }

                TutorialList[4].SetActive(true);
                ProgressList[3].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
                TutorialList[3].SetActive(false);
            }

            #endregion
            #region Tutorial6

            if (TutorialNumber < 7 && TutorialNumber >= 6)
            {
                for (int i = 0; i < Tutorial6HideInspector.Count; i++)
                {
                    Tutorial6HideInspector[i].SetActive(true);
                }

                TutorialList[5].SetActive(true);
                ProgressList[4].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
                TutorialList[3].SetActive(false);
                TutorialList[4].SetActive(false);
            }

            #endregion
            #region Tutorial7

            if (TutorialNumber < 8 && TutorialNumber >= 7)
            {
                for (int i = 0; i < Tutorial7HideInspector.Count; i++)
                {
                    Tutorial7HideInspector[i].SetActive(true);
                }

                TutorialList[6].SetActive(true);
                ProgressList[5].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
                TutorialList[3].SetActive(false);
                TutorialList[4].SetActive(false);
                TutorialList[5].SetActive(false);
            }

            #endregion
            #region Tutorial8

            if (TutorialNumber < 9 && TutorialNumber >= 8)
            {
                for (int i = 0; i < Tutorial8HideInspector.Count; i++)
                {
                    Tutorial8HideInspector[i].SetActive(true);
                }

                TutorialList[7].SetActive(true);
                ProgressList[6].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
                TutorialList[3].SetActive(false);
                TutorialList[4].SetActive(false);
                TutorialList[5].SetActive(false);
                TutorialList[6].SetActive(false);
            }

            #endregion
            #region Tutorial9

            if (TutorialNumber < 10 && TutorialNumber >= 9)
            {
                for (int i = 0; i < Tutorial9HideInspector.Count; i++)
                {
                    Tutorial9HideInspector[i].SetActive(true);
                }

                TutorialList[8].SetActive(true);
                ProgressList[7].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
                TutorialList[3].SetActive(false);
                TutorialList[4].SetActive(false);
                TutorialList[5].SetActive(false);
                TutorialList[6].SetActive(false);
                TutorialList[7].SetActive(false);
            }

            #endregion
            #region Tutorial10

            if (TutorialNumber < 11 && TutorialNumber >= 10)
            {
                for (int i = 0; i < Tutorial10HideInspector.Count; i++)
                {
                    Tutorial10HideInspector[i].SetActive(true);
                }

                TutorialList[9].SetActive(true);
                ProgressList[8].SetActive(true);

                TutorialList[0].SetActive(false);
                TutorialList[1].SetActive(false);
                TutorialList[2].SetActive(false);
                TutorialList[3].SetActive(false);
                TutorialList[4].SetActive(false);
                TutorialList[5].SetActive(false);
                TutorialList[6].SetActive(false);
                TutorialList[7].SetActive(false);
                TutorialList[8].SetActive(false);
            }

            #endregion

            #region Finish

            // Above 11, the objects hidden during the tutorial come back, and no step panel block
            // matches.
            if (TutorialNumber > 11)
            {
                for (int i = 0; i < HideDuringTutorial.Count; i++)
                {
                    HideDuringTutorial[i].SetActive(true);
                }
            }

            #endregion

            // Walks the guides in list order. Entries numbered below TutorialNumber are
            // deactivated, the first exact match is activated and the walk stops, and later
            // entries are left as they are. For example, with guides 2.1, 3.1, 3.2 and 3.3 at 3.2,
            // the first two go inactive and the third opens.
            for (int i = 0; i < GuideImage.Count; i++)
            {
                if (GuideImage[i].CurrentTutorialGuideNumber < TutorialNumber)
                {
                    GuideImage[i].InActive();
                }
                else if (GuideImage[i].CurrentTutorialGuideNumber == TutorialNumber)
                {
                    GuideImage[i].Active();
                    break;
                }
            }
        }
        else
        {
            // For returning players, the layout is the reverse of the tutorial start state.
            for (int i = 0; i < HideDuringTutorial.Count; i++)
            {
                HideDuringTutorial[i].SetActive(true);
            }
            for (int i = 0; i < HideAfterTutorial.Count; i++)
            {
                HideAfterTutorial[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// The ifs are not chained with else, so a block that changes TutorialNumber lets later blocks
    /// test the new value. Every new value set here (1.1, 4.1, 5.1, 6.1, 7.1, 8.1, 9.1, 10.1)
    /// matches no later block, so one call runs at most one block.
    /// </summary>
    public void GuideImage_Close()
    {
        #region Tutorial1

        // Closing a sub-step guide brings back the base guide, GuideImage[0], and hides the
        // sub-step's own guide. 1.2 also rewinds to 1.1, while 1.3 keeps its value.
        if (TutorialNumber == 1.2f)
        {
            TutorialNumber = 1.1f;
            GuideImage[0].Active();
            GuideImage[1].InActive();
        }

        if (TutorialNumber == 1.3f)
        {
            GuideImage[0].Active();
            GuideImage[2].InActive();
        }

        #endregion

        #region Tutorial2

        if (TutorialNumber == 2.1f)
        {
            GuideImage[0].Active();
            GuideImage[3].InActive();
        }

        if (TutorialNumber == 2.2f)
        {
            GuideImage[0].Active();
            GuideImage[4].InActive();
        }

        #endregion
        #region Tutorial3

        if (TutorialNumber == 3.1f)
        {
            GuideImage[0].Active();
            GuideImage[5].InActive();
        }

        if (TutorialNumber == 3.2f)
        {
            GuideImage[0].Active();
            GuideImage[6].InActive();
        }

        if (TutorialNumber == 3.3f)
        {
            GuideImage[0].Active();
            GuideImage[7].InActive();
        }

        // 3.4 ends step 3: the number jumps to 4.1, and GuideImage_Open switches to the step-4
        // panel and guide.
        if (TutorialNumber == 3.4f)
        {
            TutorialNumber = 4.1f;
            GuideImage_Open();
        }

        #endregion
        #region Tutorial4

        // Step 4 returns to GuideImage[9] rather than to the base guide.
        if (TutorialNumber == 4.2f)
        {
            GuideImage[9].Active();
            GuideImage[10].InActive();
        }

        #endregion
        #region Tutorial5

        if (TutorialNumber == 5.2f)
        {
            GuideImage[0].Active();
            GuideImage[12].InActive();
        }

        if (TutorialNumber == 5.3f)
        {
            TutorialNumber = 5.1f;

            GuideImage[0].Active();
            GuideImage[13].InActive();
        }

        // 5.35 sits between 5.3 and 5.4 and returns to the 5.3 guide, GuideImage[13], rather than
        // to the base guide.
        if (TutorialNumber == 5.35f)
        {
            GuideImage[13].Active();
            GuideImage[14].InActive();
        }

        if (TutorialNumber == 5.4f)
        {
            GuideImage[0].Active();
            GuideImage[14].InActive();
        }

        #endregion
        #region Tutorial6

        // Each step-6 sub-step rewinds to 6.1 and reactivates GuideImage[16], so closing any of
        // 6.2 to 6.5 lands on the same guide.
        if (TutorialNumber == 6.2f)
        {
            TutorialNumber = 6.1f;
            GuideImage[16].Active();
            GuideImage[17].InActive();
        }

        if (TutorialNumber == 6.3f)
        {
            TutorialNumber = 6.1f;
            GuideImage[16].Active();
            GuideImage[18].InActive();
        }

        if (TutorialNumber == 6.4f)
        {
            TutorialNumber = 6.1f;
            GuideImage[16].Active();
            GuideImage[19].InActive();
        }

        if (TutorialNumber == 6.5f)
        {
            TutorialNumber = 6.1f;
            GuideImage[16].Active();
            GuideImage[20].InActive();
        }

        #endregion
        #region Tutorial7

        // Steps 7 and 8 follow the step-6 pattern, with GuideImage[21] and GuideImage[23] as the
        // guides to return to.
        if (TutorialNumber == 7.2f)
        {
            TutorialNumber = 7.1f;
            GuideImage[21].Active();
            GuideImage[22].InActive();
        }

        #endregion
        #region Tutorial8

        if (TutorialNumber == 8.2f)
        {
            TutorialNumber = 8.1f;
            GuideImage[23].Active();
            GuideImage[24].InActive();
        }

        if (TutorialNumber == 8.3f)
        {
            TutorialNumber = 8.1f;
            GuideImage[23].Active();
            GuideImage[25].InActive();
        }

        // 8.4 ends step 8. It sets AdManager.Instance.FreeReviewAdTime and
        // FreeReview.FreeReview_TimeLapsed to fixed values, moves to 9.1, and reopens the guide,
        // which brings up the step-9 panel.
        if (TutorialNumber == 8.4f)
        {
            TutorialNumber = 9.1f;
            AdManager.Instance.FreeReviewAdTime = 0.1f;
            AdManager.Instance.FreeReview.FreeReview_TimeLapsed = 30;
            GuideImage_Open();
        }

        #endregion
        #region Tutorial10

        // Step 10 follows the step-6 pattern: 10.2 to 10.4 rewind to 10.1 and return to
        // GuideImage[29].
        if (TutorialNumber == 10.2f)
        {
            TutorialNumber = 10.1f;
            GuideImage[29].Active();
            GuideImage[30].InActive();
        }

        if (TutorialNumber == 10.3f)
        {
            TutorialNumber = 10.1f;
            GuideImage[29].Active();
            GuideImage[31].InActive();
        }

        if (TutorialNumber == 10.4f)
        {
            TutorialNumber = 10.1f;
            GuideImage[29].Active();
            GuideImage[32].InActive();
        }

        #endregion
    }
}
