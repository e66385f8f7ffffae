/*
 * Pedestrian version of the waypoint graph. Every node registers with GroupManager on Awake.
 * CheckNextPoints scores each neighbour by its distance to the target plus its distance from here,
 * never sending the person back to the point it came from.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockPersonWayPoints : MonoBehaviour
{
    [Header("Road Information")]
    public List<BlockPersonWayPoints> PossibleRoute = new List<BlockPersonWayPoints>();

    [Header("Current Car Information")]
    public Controller_Person Person;

    public void Awake()
    {
        AddThis();
    }

    private void AddThis()
    {
        GroupManager.Instance.TempPersonRoad.Add(this);
    }

    public void CheckNextPoints(BlockPersonWayPoints PersonTarget)
    {
        if (PersonTarget != this)
        {
            BlockPersonWayPoints NextRoad = null;
            float ShortDist = 1000;

            float Dist1;
            float Dist2;

            #region<최적화-ver1>
            float TempSearch = 1000;

            for (int i = 0; i < PossibleRoute.Count; i++)
            {
                Dist1 = Vector2.Distance(PossibleRoute[i].transform.position, PersonTarget.transform.position);

                if (Dist1 <= TempSearch)
                {
                    TempSearch = Dist1;
                }
            }
            #endregion

            for (int i = 0; i < PossibleRoute.Count; i++)
            {
                Dist1 = Vector2.Distance(PossibleRoute[i].transform.position, PersonTarget.transform.position);
                Dist2 = Vector2.Distance(PossibleRoute[i].transform.position, transform.position);

                #region<최적화-ver1>
                if (Dist1 > TempSearch)
                {
                    Dist1 *= 1.5f;
                }
                #endregion

                // Unlike the car version, both distances weigh equally; a tie goes to the later
                // neighbour.
                if (Dist1 + Dist2 <= ShortDist && Person.PrevPoint != PossibleRoute[i])
                {
                    ShortDist = Dist1 + Dist2;
                    NextRoad = PossibleRoute[i];
                }
            }

            // If every neighbour is excluded or scores above 1000, Road becomes null.
            Person.PrevPoint = Person.Road;
            Person.Road = NextRoad;
        }
    }
}
