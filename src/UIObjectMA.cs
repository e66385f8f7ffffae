using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIObjectMA : MonoBehaviour
{
    public CompanyInformation TradingCompany;
}
