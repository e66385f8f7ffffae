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

    public static AlarmManager Instance;

    void Awake()
    {
        Instance = this;
    }

    // Shows popup n at once, over any other that is showing.
    public void CheckAlarm(int alarmNumber)
    {
        Alarms[alarmNumber].SetActive(true);
    }

    // Closes popup n; the others stay as they are.
    public void CancelCheckIfThereAreOthers(int alarmNumber)
    {
        Alarms[alarmNumber].SetActive(false);
    }

    public void CheckHelp(int helpNumber)
    {
        Helps[helpNumber].SetActive(true);
    }

    public void CancelHelpIfThereAreOthers(int helpNumber)
    {
        Helps[helpNumber].SetActive(false);
    }
}
