using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AcheivementManager : MonoBehaviour
{
    [Header("Goals")]
    public List<int> CurrentProcess = new List<int>();

    [Header("SNS")]
    public bool C_Facebook;
    public bool C_Youtube;
    public bool C_Instagram;
    public bool C_Twitter;

    public static AcheivementManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void CurrentGoalStatus(int goalNumber)
    {
    }

    public void CelebratePlayer()
    {
    }

    public void RedAlarmCheck()
    {
    }

    public void ShowFreeCashforNewUser()
    {
    }

    public void UpdatedReward(int goalNumber)
    {
    }
}
