/*
 * Car road network nodes. Non-crossing nodes register with GroupManager on Awake. When a car
 * reaches a node, CheckNextPoints picks the neighbour to head for next, using a FixedRoute if set,
 * otherwise a distance score toward the target. Crossing nodes carry an isCarPassing flag that
 * switches which neighbour is excluded.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockCarWayPoints : MonoBehaviour
{
    [Header("Road Information")]
    public List<BlockCarWayPoints> PossibleRoute = new List<BlockCarWayPoints>();
    public BlockCarWayPoints FixedRoute;
    public bool isCross;
    public bool isCarPassing;

    [Header("Current Car Information")]
    public Controller_Car Car;

    public void Awake()
    {
        AddThis();
    }

    private void AddThis()
    {
        if(!isCross)
            GroupManager.Instance.TempRoad.Add(this);
    }

    public void CheckNextPoints(BlockCarWayPoints CarTarget)
    {
        // At the destination itself nothing changes.
        if (CarTarget != this)
        {
            if (FixedRoute != null)
            {
                Car.Road = FixedRoute;
                return;
            }
            
            if (FixedRoute == null)
            {
                BlockCarWayPoints NextRoad = null;
                float ShortDist = 1000;

                float Dist1;
                float Dist2;

                #region<최적화-ver1>
                float TempSearch = 1000;

                for (int i = 0; i < PossibleRoute.Count; i++)
                {
                    // First pass finds the smallest distance from any neighbour to the target.
                    Dist1 = Vector2.Distance(PossibleRoute[i].transform.position, CarTarget.transform.position);

                    if (Dist1 <= TempSearch)
                    {
                        TempSearch = Dist1;
                    }
                }
                #endregion

                for (int i = 0; i < PossibleRoute.Count; i++)
                {                  
                    Dist1 = Vector2.Distance(PossibleRoute[i].transform.position, CarTarget.transform.position);
                    Dist2 = Vector2.Distance(PossibleRoute[i].transform.position, transform.position);

                    #region<최적화-ver1>
                    // Neighbours not tied for closest get their target distance raised by 50%. For
                    // example, with A 4 and B 5 from the target, B becomes 7.5; with both 3 from
                    // here, A scores 4.3 and B 7.8.
                    if (Dist1 > TempSearch)
                    {
                        Dist1 *= 1.5f;
                    }
                    #endregion

                    // Normally a neighbour whose FixedRoute leads back here is skipped; on a
                    // crossing being passed, the car's previous point is skipped instead.
                    if (!isCarPassing)
                    {
                        // Because of <=, a tie goes to the later neighbour; a score above 1000 is
                        // never chosen.
                        if(Dist2 * 0.1f + Dist1 <= ShortDist && PossibleRoute[i].FixedRoute != this)
                        {
                            ShortDist = Dist2 * 0.1f + Dist1;
                            NextRoad = PossibleRoute[i];
                        }
                    }

                    if (isCarPassing)
                    {
                        if (Dist2 * 0.1f + Dist1 <= ShortDist && Car.PrevPoint != PossibleRoute[i])
                        {
                            ShortDist = Dist2 * 0.1f + Dist1;
                            NextRoad = PossibleRoute[i];
                        }
                    }
                }

                Car.PrevPoint = Car.Road;
                Car.Road = NextRoad;

                // With every neighbour filtered out NextRoad stays null and the car stops here.
                if (NextRoad != null && NextRoad.isCross)
                {
                    // Marking a crossing as passing makes the next decision there exclude the
                    // car's previous point.
                    NextRoad.isCarPassing = true;
                }

                if (isCarPassing)
                {
                    isCarPassing = false;
                }
            }
        }
    }
}
