/*
 * Walks a person between waypoints the same way as a car: it steps toward Road each frame, then on
 * arrival draws a random Target from TempPersonRoad and passes it to Road.CheckNextPoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Controller_Person : MonoBehaviour
{
    public BlockPersonWayPoints Road;
    public BlockPersonWayPoints PrevPoint;

    public BlockPersonWayPoints Target;
    public float Speed = 1f;

    void Update()
    {
        if (Road == null)
            return;

        Vector3 Way = Road.transform.position - transform.position;

        if (Way.magnitude > Speed * Time.deltaTime)
        {
            transform.position += Way.normalized * Speed * Time.deltaTime;
            return;
        }

        transform.position = Road.transform.position;

        List<BlockPersonWayPoints> Roads = GroupManager.Instance.TempPersonRoad;
        // Target is kept until the person reaches it; only then, or while it is unset, is a new
        // one drawn, never the waypoint the person stands on.
        while (Target == null || Target == Road)
        {
            Target = Roads[Random.Range(0, Roads.Count)];
        }

        Road.Person = this;
        Road.CheckNextPoints(Target);
    }
}
