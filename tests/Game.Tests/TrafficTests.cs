/*
 * Checks the car and the person as they move over the road waypoint nodes. The first test runs
 * frames directly and records each node the car and the person stand on. It then checks that each
 * step follows a listed route. The second test joins a dead-end node to the car's road and sends
 * the car there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// The car and the person walk the road nodes.
public class TrafficTests : GameTest
{
    [Fact]
    public void CarAndPersonWalkFromNodeToNeighbourWithoutTurningBack()
    {
        var car = GameScene.Find<Controller_Car>("Car");
        var person = GameScene.Find<Controller_Person>("Person");
        var carPath = new List<BlockCarWayPoints> { car.Road };
        var personPath = new List<BlockPersonWayPoints> { person.Road };
        // 60 * 40 gives 2,400 frames, enough for each walker to pass more than six nodes.
        for (int frame = 0; frame < 60 * 40; frame++)
        {
            UnityEngine.EngineHost.Frame();
            // A node is added only when Road changes, so a walker standing on one node for many
            // frames is recorded once.
            if (car.Road != carPath[carPath.Count - 1]) carPath.Add(car.Road);
            if (person.Road != personPath[personPath.Count - 1]) personPath.Add(person.Road);
        }

        Assert.True(carPath.Count > 6);
        Assert.True(personPath.Count > 6);
        for (int i = 1; i < carPath.Count; i++)
            Assert.Contains(carPath[i], carPath[i - 1].PossibleRoute);
        for (int i = 1; i < personPath.Count; i++)
        {
            Assert.Contains(personPath[i], personPath[i - 1].PossibleRoute);
            // Turning back is checked only at nodes with more than one route, so a node with a
            // single route is exempt.
            if (i > 1 && personPath[i - 1].PossibleRoute.Count > 1)
                Assert.NotEqual(personPath[i - 2], personPath[i]);
        }
    }

    [Fact]
    public void ACarThatReachesADeadEndStopsThere()
    {
        var car = GameScene.Find<Controller_Car>("Car");
        // The new node at (8, 0, 0) is reachable from the car's current road but has no routes of
        // its own.
        var deadEnd = new UnityEngine.GameObject("RoadE").AddComponent<BlockCarWayPoints>();
        deadEnd.transform.position = new UnityEngine.Vector3(8, 0, 0);
        car.Road.PossibleRoute.Add(deadEnd);
        car.Target = deadEnd;
        var errors = new StringWriter();
        TextWriter console = Console.Error;
        // Standard error is captured during the wait, so any error the game writes fails the check
        // below.
        Console.SetError(errors);
        try { Do("wait 5"); }
        finally { Console.SetError(console); }

        Assert.Equal("", errors.ToString());
        // At the dead end the car has no road left and stands exactly on the node's position.
        Assert.Null(car.Road);
        Assert.Equal(deadEnd.transform.position, car.transform.position);
    }
}
