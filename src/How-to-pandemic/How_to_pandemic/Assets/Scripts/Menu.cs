/*
 * Starts a new game: resets the static state that survives scene loads, clears PlayerPrefs and
 * loads the scene after the menu in build order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public void PlayGame()
    {
        Stats.popularity = 100;
        Stats.money = 1000;
        Stats.supporters = 10;
        Stats.day = 1;
        Stats.week = 0;
        Spawning.NextEvent = true;
        GrandEvents.Events = new List<int> { 1, 2, 3 };
        GrandEvents.Event = 0;
        Stats.endWeekPopularity = 100;
        Stats.endWeekMoney = 1000;
        Stats.endWeekSupporters = 10;
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
