using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    [Header("Purchases")]
    public bool isNoAdUser;
    public bool Fab3;
    public bool Fab5;
    public bool Fab10;
    public bool Fab30;
    public bool Skilldev;
    public bool Skilldes;
    public bool Skillpm;
    public bool Skillmarket;
    public bool Specialistall;
    public bool Specialistdev;
    public bool Specialistdes;
    public bool Specialistpm;
    public bool Specialistmarket;

    public static IAPManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void CheckButtonInterActive()
    {
    }
}
