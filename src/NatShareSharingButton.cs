using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NatShareSharingButton : MonoBehaviour
{
    public void InActiveCameraMode()
    {
    }
}
