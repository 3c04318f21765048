/*
 * Picks the grand event for the coming week at each weekend and opens the panel for it. Stats
 * calls the static ChoseEvent on day 6 before it increments the week, so the week read here is the
 * week that is ending. Events and Event are static and outlive scene loads, which is why
 * Menu.PlayGame resets them. Spawning reads Event to choose which prefab pool feeds the next week.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrandEvents : MonoBehaviour
{

public GameObject covidPanel;
public GameObject volbyPanel;
public GameObject imigrantPanel;
public GameObject zemetrasPanel;

 [SerializeField]
    public static List<int> Events = new List<int> { 1, 2, 3 };
   public static int Event = 0;

    private static int lastSelectedIndex = -1;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void  ChoseEvent()
    {
        // The static method needs a scene instance for its panel references; when there is none,
        // nothing happens.
        GrandEvents grandEvents=FindObjectOfType<GrandEvents>();
        if (grandEvents != null)
        {
                    if (Stats.day >= 6 && Stats.week <= 3)
            {
                if (Stats.week == 0)
                {
                    Event = 5;
                    
                }
                // In weeks 0 to 2 an id is drawn and removed. In week 0 this replaces the 5 set
                // above whenever the pool still holds ids. For example, with {1,2,3} and index 1,
                // Event becomes 2 and the pool becomes {1,3}.
                if (Stats.week != 3 && Events.Count >0)
                {
                    // Select a unique random index from the list
                    int randomIndex = GetUniqueRandomIndex(Events.Count);
                    Event= Events[randomIndex];
                    Events.RemoveAt(randomIndex);
                    Debug.Log(Event); // Log the selected element
                }
                // Week 3 forces id 4. Spawning moves to its week-4 pool by the week number rather
                // than by this id.
                if (Stats.week >= 3 )
                {
                    Event = 4;
                }
            }
     // Only ids 1 to 4 open a panel; 0 or 5 opens none.
     if (Event ==1)
        {
            grandEvents.covid();
        }
        if (Event == 2)
        {
            grandEvents.zemetras();
        }
        if (Event == 3)
        {
            grandEvents.imigrant();
        }
        if (Event == 4)
        {
            grandEvents.volby();
        }
            
        }

    }
    public static int GetUniqueRandomIndex(int count)
    {
        // The integer Random.Range excludes its upper bound, so the index lies in 0..count-1. With
        // count 1 no redraw is tried.
        int randomIndex = Random.Range(0, count);
        if (count > 1)
        {
            while (randomIndex == lastSelectedIndex)
            {
                randomIndex = Random.Range(0, count);
            }
        }
        return randomIndex;
    }
   public void zemetras()
    {

        if (zemetrasPanel != null)
            {
        zemetrasPanel.SetActive(true);

            }
    }
    public void volby()
    {
     
        if (volbyPanel != null)
            {
        volbyPanel.SetActive(true);

            }
    }
    public void covid()
    {
        
        if (covidPanel != null)
            {
        covidPanel.SetActive(true);

            }
    }
     public void imigrant()
    {
        
        if (imigrantPanel != null)
            {
        imigrantPanel.SetActive(true);
            }

    }
}
