/*
 * Spawns one event prefab per turn from a pool chosen by the week number and by the grand event.
 * Start spawns the first event. After that, Update waits for the static EventEnd flag that
 * NextWeek raises. Each spawn requires NextEvent to be true and clears it, and every prefab used
 * is removed from its list so it cannot recur.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Spawning : MonoBehaviour
{
    public List<GameObject> SpawnPrefab;
    public List<GameObject> SpawnPrefabW1;
    public List<GameObject> SpawnPrefabW2;
    public List<GameObject> SpawnPrefabW3;
    public List<GameObject> SpawnPrefabW4;

    /// <summary>
    /// The most recently spawned object, static so other code can reach it without a reference to
    /// this spawner.
    /// </summary>
    public static GameObject instance;
    private int ran;
    private int ran1;
    private int ran2;
    private int ran3;
    private int ran4;

    [SerializeField]
    private float secondSpawn = 1;
    private float wait = 5f;

    private int MaxEvent = 5;
    private int EventCounter;
    private int PocetEventov = 5;
    /// <summary>
    /// Spawning happens only while this is true; EventSpawn clears it after each spawn.
    /// </summary>
    public static bool NextEvent = true;
    /// <summary>
    /// A one-shot request: set by NextWeek, cleared by Stats on day 6, and consumed at the start of
    /// EventSpawn.
    /// </summary>
    public static bool EventEnd = false;
    public float MoveSpeed;

    void Start()
    {
        EventSpawn();
    }


    void Update()
    {
        if (EventEnd == true)
        {
            EventSpawn();
        }
    }

    private void EventSpawn()
    {
        // The request is cleared first, so a single set causes at most one attempt.
        EventEnd = false;
        // No event spawns on day 6, the weekend recap day.
        if (NextEvent == true && Stats.day != 6)
        {
            // Indices are drawn from each list's current size, which shrinks as prefabs are
            // removed.
            ran = Random.Range(0, SpawnPrefab.Count);

            ran1 = Random.Range(0, SpawnPrefabW1.Count);
                ran2 = Random.Range(0, SpawnPrefabW2.Count);

                ran3 = Random.Range(0, SpawnPrefabW3.Count);

                ran4 = Random.Range(0, SpawnPrefabW4.Count);

            // Random.Range(1, 1) returns 1, so x is fixed at 1 and y follows the spawner. The
            // two-argument Vector3 sets z to 0.
            Vector3 spawnPoint = new Vector3(Random.Range(1, 1), transform.position.y);
            // Week 0 uses the base pool. Day 1 always takes the first element, and later days take
            // a random one.
            if (Stats.week == 0)
            {
                if (Stats.day == 1)
                {
                    instance = Instantiate(SpawnPrefab[0], spawnPoint, Quaternion.identity);
                    SpawnPrefab.Remove(SpawnPrefab[0]);
                }
                else
                {
                    instance = Instantiate(SpawnPrefab[ran], spawnPoint, Quaternion.identity);
                    SpawnPrefab.Remove(SpawnPrefab[ran]);
                }
            }
            // Grand event ids 1 to 3 pick pools W1 to W3. Event 4 matches none of these, and week
            // 4 uses W4 instead.
            if (GrandEvents.Event == 1)
            {
                if (Stats.day == 1)
                {
                    instance = Instantiate(SpawnPrefabW1[0], spawnPoint, Quaternion.identity);
                    SpawnPrefabW1.Remove(SpawnPrefabW1[0]);
                }
                else
                {
                    instance = Instantiate(SpawnPrefabW1[ran1], spawnPoint, Quaternion.identity);
                    SpawnPrefabW1.Remove(SpawnPrefabW1[ran1]);
                }
            }
            if (GrandEvents.Event == 2)
            {
                if (Stats.day == 1)
                {
                    instance = Instantiate(SpawnPrefabW2[0], spawnPoint, Quaternion.identity);
                    SpawnPrefabW2.Remove(SpawnPrefabW2[0]);
                }
                else
                {
                    instance = Instantiate(SpawnPrefabW2[ran2], spawnPoint, Quaternion.identity);
                    SpawnPrefabW2.Remove(SpawnPrefabW2[ran2]);                    
                }
            }
            if (GrandEvents.Event == 3)
            {
                if (Stats.day == 1)
                {
                    instance = Instantiate(SpawnPrefabW3[0], spawnPoint, Quaternion.identity);
                    SpawnPrefabW3.Remove(SpawnPrefabW3[0]);
                }
                else
                {
                    instance = Instantiate(SpawnPrefabW3[ran3], spawnPoint, Quaternion.identity);
                    SpawnPrefabW3.Remove(SpawnPrefabW3[ran3]);
                }
            }
            if (Stats.week == 4)
            {
                if (Stats.day == 1)
                {
                    instance = Instantiate(SpawnPrefabW4[0], spawnPoint, Quaternion.identity);
                    SpawnPrefabW4.Remove(SpawnPrefabW4[0]);
                }
                else
                {
                    instance = Instantiate(SpawnPrefabW4[ran4], spawnPoint, Quaternion.identity);
                    SpawnPrefabW4.Remove(SpawnPrefabW4[ran4]);
                }
            }

            // Cleared after any attempt, even when no pool matched this week and event.
            NextEvent = false;
        }

    }
}
