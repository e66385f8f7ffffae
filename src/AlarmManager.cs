using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AlarmManager : MonoBehaviour
{
    // Roots of the popups and of the help pages (scaled down on 3:4 screens by DataManager).
    public GameObject Alarm;
    public GameObject Help;

    // Popup and help page for each number, in number order.
    public List<GameObject> Alarms = new List<GameObject>();
    public List<GameObject> Helps = new List<GameObject>();

    private int OpenAlarm = -1;
    private int OpenHelp = -1;
    private List<int> WaitingAlarm = new List<int>();
    private List<int> WaitingHelp = new List<int>();

    public static AlarmManager Instance;

    void Awake()
    {
        Instance = this;
    }

    // Shows popup n, or keeps it waiting while another popup is showing.
    public void CheckAlarm(int alarmNumber)
    {
        Check(Alarms, WaitingAlarm, ref OpenAlarm, alarmNumber);
    }

    // Closes popup n and shows the next waiting one, if any.
    public void CancelCheckIfThereAreOthers(int alarmNumber)
    {
        Cancel(Alarms, WaitingAlarm, ref OpenAlarm, alarmNumber);
    }

    public void CheckHelp(int helpNumber)
    {
        Check(Helps, WaitingHelp, ref OpenHelp, helpNumber);
    }

    public void CancelHelpIfThereAreOthers(int helpNumber)
    {
        Cancel(Helps, WaitingHelp, ref OpenHelp, helpNumber);
    }

    void Check(List<GameObject> Pages, List<int> Waiting, ref int Open, int number)
    {
        if (Open == -1)
        {
            Open = number;
            Pages[number].SetActive(true);
        }
        else if (Open != number && !Waiting.Contains(number))
        {
            Waiting.Add(number);
        }
    }

    void Cancel(List<GameObject> Pages, List<int> Waiting, ref int Open, int number)
    {
        Pages[number].SetActive(false);
        Waiting.Remove(number);

        if (Open == number)
        {
            Open = -1;
            if (Waiting.Count > 0)
            {
                Open = Waiting[0];
                Waiting.RemoveAt(0);
                Pages[Open].SetActive(true);
            }
        }
    }
}
