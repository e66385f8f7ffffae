/*
 * Lets a scene object hold a reference to one company; it has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapInformation : MonoBehaviour
{
    public CompanyInformation Company;
}
