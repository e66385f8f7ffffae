/*
 * Moves a car along road waypoints: each frame it steps toward Road, and on arrival it draws a
 * random Target from TempRoad and passes it to Road.CheckNextPoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Controller_Car : MonoBehaviour
{
    public BlockCarWayPoints Road;
    public BlockCarWayPoints PrevPoint;

    public BlockCarWayPoints Target;
    public float Speed = 2f;

    void Update()
    {
        if (Road == null)
            return;

        Vector3 Way = Road.transform.position - transform.position;

        // At Speed 2 and a 0.02 s frame a step is 0.04, so a car 0.03 away snaps onto the point
        // instead of overshooting it.
        if (Way.magnitude > Speed * Time.deltaTime)
        {
            transform.position += Way.normalized * Speed * Time.deltaTime;
            return;
        }

        transform.position = Road.transform.position;

        List<BlockCarWayPoints> Roads = GroupManager.Instance.TempRoad;
        while (Target == null || Target == Road)
        {
            Target = Roads[Random.Range(0, Roads.Count)];
        }

        Road.Car = this;
        Road.CheckNextPoints(Target);
    }
}
