using System.Collections.Generic;
using UnityEngine;

// The city's road map: two one-way car loops meeting at a crossing, a ring of sidewalks with a
// shortcut, one car and one person walking them.
public static partial class GameScene
{
    static void BuildTraffic()
    {
        Transform city = Obj("City", null).transform;

        // Car lanes: X -> A -> B -> X and X -> C -> D -> X; the crossing X chooses the loop.
        var cars = new Dictionary<string, BlockCarWayPoints>();
        foreach (var (name, x, y) in new[] { ("X", 0, 0), ("A", 4, 0), ("B", 4, 4), ("C", -4, 0), ("D", -4, -4) })
        {
            cars[name] = Add<BlockCarWayPoints>("Road" + name, city);
            cars[name].transform.position = new Vector3(x, y, 0);
            Add<SpriteRenderer>(cars[name].gameObject);
        }
        cars["X"].isCross = true;
        foreach (var (from, to) in new[] { ("X", "A"), ("X", "C"), ("A", "B"), ("B", "X"), ("C", "D"), ("D", "X") })
            cars[from].PossibleRoute.Add(cars[to]);

        // Sidewalks: a square P1..P4 with a diagonal from P1 to P3, walkable both ways.
        var walks = new Dictionary<string, BlockPersonWayPoints>();
        foreach (var (name, x, y) in new[] { ("P1", 1, 1), ("P2", 5, 1), ("P3", 5, 5), ("P4", 1, 5) })
        {
            walks[name] = Add<BlockPersonWayPoints>("Walk" + name, city);
            walks[name].transform.position = new Vector3(x, y, 0);
            Add<SpriteRenderer>(walks[name].gameObject);
        }
        foreach (var (a, b) in new[] { ("P1", "P2"), ("P2", "P3"), ("P3", "P4"), ("P4", "P1"), ("P1", "P3") })
        {
            walks[a].PossibleRoute.Add(walks[b]);
            walks[b].PossibleRoute.Add(walks[a]);
        }

        var car = Add<Controller_Car>("Car", city);
        Add<SpriteRenderer>(car.gameObject);
        car.transform.position = cars["A"].transform.position;
        car.Road = cars["A"];

        var person = Add<Controller_Person>("Person", city);
        Add<SpriteRenderer>(person.gameObject);
        person.transform.position = walks["P2"].transform.position;
        person.Road = walks["P2"];
    }
}
