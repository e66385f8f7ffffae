using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroupManager : MonoBehaviour
{
    [Header("Players")]
    public PlayerInformation Player;
    public List<PlayerInformation> Competitor = new List<PlayerInformation>();
    public List<PlayerInformation> DataCompany = new List<PlayerInformation>();

    [Header("Companies, games and staff")]
    public List<CompanyInformation> CarPersonAnimation = new List<CompanyInformation>();
    public List<GameInformation> OnDeveloping = new List<GameInformation>();
    public List<GameInformation> RankGame = new List<GameInformation>();
    public List<StaffInformation> OnEducating = new List<StaffInformation>();

    [Header("Roads")]
    public List<BlockCarWayPoints> TempRoad = new List<BlockCarWayPoints>();
    public List<BlockPersonWayPoints> TempPersonRoad = new List<BlockPersonWayPoints>();

    [Header("Settings")]
    public List<float> Genre_DevelopingTime = new List<float>();
    public float RefreshCandidate_Current;
    public float RefreshCandidate_Setting;
    public int RefreshCandidate_Number;

    public static GroupManager Instance;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Staff_Retry and Staff_Headhunter set the countdown to 0 to draw new candidates at once.
        RefreshCandidate_Current -= Time.deltaTime;
        if (RefreshCandidate_Current <= 0)
        {
            RefreshCandidate_Current = RefreshCandidate_Setting;
            RefreshCandidate();
        }
    }

    /// <summary>
    /// Candidates nobody hired go back to the pool with their cards; each new card carries its
    /// person in the hire button's ProfileInformation. A head-hunter draw is used up by one refresh.
    /// </summary>
    void RefreshCandidate()
    {
        ViewportManager Recruit = MenuManager.Instance.StaffRecruitViewportManager;
        for (int i = 0; i < Recruit.UIObject.Count; i++)
        {
            Recruit.UIObject[i].Staff.StopAll();
            ObjectPool.Instance.PushToPool("RecruitUI", Recruit.UIObject[i].gameObject);
        }
        Recruit.UIObject.Clear();

        for (int i = 0; i < RefreshCandidate_Number; i++)
        {
            GameObject Person = ObjectPool.Instance.PopFromPool("Staff");
            Person.SetActive(true);
            StaffInformation Staff = Person.GetComponent<StaffInformation>();
            Staff.RandomStaffSetting();

            UIObjectBar Card = ObjectPool.Instance.PopFromPool("RecruitUI", MenuManager.Instance.RecruitParent).GetComponent<UIObjectBar>();
            Recruit.UIObject.Add(Card);
            Card.gameObject.SetActive(true);
            Card.GetComponentInChildren<ButtonEvent>(true).ProfileInformation = Staff;
            Card.Staff = Staff;
            Card.Information_Staff(false);
        }
        AdManager.Instance.HeadHunterReady = false;
    }

    /// <summary>
    /// The buttons that open the in-development and in-training lists show their idle look (List)
    /// while the list is empty and their running look (Active) while it holds someone.
    /// </summary>
    public void CheckList()
    {
        MenuManager.Instance.DevelopementList.SetActive(OnDeveloping.Count == 0);
        MenuManager.Instance.DevelopementActive.SetActive(OnDeveloping.Count > 0);
        MenuManager.Instance.EducationList.SetActive(OnEducating.Count == 0);
        MenuManager.Instance.EducationActive.SetActive(OnEducating.Count > 0);
    }
}
