/*
 * Holds one Image, FillAmount, for other code to set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PieGraph : MonoBehaviour
{
    public Image FillAmount;
}
