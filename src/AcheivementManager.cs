using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AcheivementManager : MonoBehaviour
{
    // Goal n is index n - 1 of every list: 1 seconds run with cash, 2 building upgrades,
    // 3 games released, 4 staff hired, 5 trainings finished, 6 downloads, 7 revenue, 8 fans,
    // 9 free reviews, 10 subsidies, 11 M&A deals, 12 company value.
    [Header("Goals")]
    public List<int> CurrentProcess = new List<int>();
    public List<int> Target = new List<int>();
    public List<float> Reward = new List<float>();
    public List<Text> GoalText = new List<Text>();
    public List<Button> GoalButton = new List<Button>();
    public GameObject RedAlarm;

    [Header("SNS")]
    public bool C_Facebook;
    public bool C_Youtube;
    public bool C_Instagram;
    public bool C_Twitter;

    [Header("Celebration")]
    public Transform CelebrationLeft;
    public Transform CelebrationRight;

    private List<bool> Rewarded = new List<bool>();
    private bool isFreeCashShown;

    public static AcheivementManager Instance;

    void Awake()
    {
        Instance = this;

        // A claimed reward is kept under its own key, beside the progress that DataManager saves.
        for (int i = 0; i < CurrentProcess.Count; i++)
        {
            Rewarded.Add(PlayerPrefs.GetInt(string.Format("Acheive_{0}_reward", i)) == 1);
        }
    }

    // Brings goal n up to date from the event that raised it; 0 refreshes every goal.
    // Goals 9 and 10 are counted by their callers.
    public void CurrentGoalStatus(int goalNumber)
    {
        CompanyInformation MyCompany = GroupManager.Instance.Player.MyCompany;

        if (goalNumber >= 1 && goalNumber <= 5 || goalNumber == 11)
        {
            if (CurrentProcess[goalNumber - 1] < Target[goalNumber - 1])
            {
                CurrentProcess[goalNumber - 1]++;
            }
        }
        // While a save loads, the player's company is not there yet.
        if (MyCompany != null)
        {
            if (goalNumber == 0 || goalNumber == 6)
            {
                Reach(5, MyCompany.CompanyTotalDownload);
            }
            if (goalNumber == 0 || goalNumber == 7)
            {
                Reach(6, MyCompany.CompanyRevenue);
            }
            if (goalNumber == 0)
            {
                Reach(7, MyCompany.TheNumber_Fan);
            }
            if (goalNumber == 0 || goalNumber == 12)
            {
                Reach(11, MyCompany.CompanySellingNumber);
            }
        }

        if (goalNumber == 0)
        {
            for (int i = 0; i < CurrentProcess.Count; i++)
            {
                GoalUI(i);
            }
        }
        else
        {
            GoalUI(goalNumber - 1);
        }
        RedAlarmCheck();
    }

    // Progress that follows a value keeps the best value reached, up to the target.
    void Reach(int goal, float value)
    {
        int process = value >= Target[goal] ? Target[goal] : (int)value;
        if (process > CurrentProcess[goal])
        {
            CurrentProcess[goal] = process;
        }
    }

    void GoalUI(int goal)
    {
        GoalText[goal].text = string.Format("{0:#,##0} / {1:#,##0}", CurrentProcess[goal], Target[goal]);
        GoalButton[goal].interactable = CurrentProcess[goal] >= Target[goal] && !Rewarded[goal];
    }

    // Pays goal n's reward once, when its target is reached.
    public void UpdatedReward(int goalNumber)
    {
        int goal = goalNumber - 1;
        if (CurrentProcess[goal] >= Target[goal] && !Rewarded[goal])
        {
            Rewarded[goal] = true;
            PlayerPrefs.SetInt(string.Format("Acheive_{0}_reward", goal), 1);

            GroupManager.Instance.Player.PlayerCash += Reward[goal];
            TranslateManager.Instance.Player_Asset_Information();
            SocialRankManager.Instance.ScoreBillionaires();

            CelebratePlayer();
            GoalUI(goal);
            RedAlarmCheck();
        }
    }

    // The badge shows while a reached goal or a social link's reward is still to be taken.
    public void RedAlarmCheck()
    {
        bool isWaiting = !C_Facebook || !C_Youtube || !C_Instagram || !C_Twitter;
        for (int i = 0; i < CurrentProcess.Count; i++)
        {
            if (CurrentProcess[i] >= Target[i] && !Rewarded[i])
            {
                isWaiting = true;
            }
        }
        RedAlarm.SetActive(isWaiting);
    }

    // Confetti from both corners and a star flying to the Setting button.
    public void CelebratePlayer()
    {
        for (int i = 0; i < 10; i++)
        {
            Launch(CelebrationLeft, true);
            Launch(CelebrationRight, false);
        }

        GameObject Star = ObjectPool.Instance.PopFromPool("Star", MenuManager.Instance.StarAnimation.transform);
        Star.transform.position = MenuManager.Instance.StarAnimation.transform.position;
        Star.SetActive(true);
        Star.GetComponent<Animation_Star>().Start_StarAnimation();
    }

    void Launch(Transform Point, bool isRight)
    {
        GameObject Piece = ObjectPool.Instance.PopFromPool("Celebration", Point);
        Piece.transform.position = Point.position;
        Piece.SetActive(true);

        CelebrationInformation Information = Piece.GetComponent<CelebrationInformation>();
        Information.rigidbody2D.velocity = new Vector2(0f, 0f);
        Information.Start_Effect();
        if (isRight)
        {
            Information.AddForceRight();
        }
        else
        {
            Information.AddForceLeft();
        }
    }

    // The free-cash hint fades out once a session: after the tutorial or after loading.
    public void ShowFreeCashforNewUser()
    {
        if (!isFreeCashShown)
        {
            isFreeCashShown = true;
            MenuManager.Instance.FreeCashShow();
        }
    }
}
