/*
 * Holds the campaign's global stats and runs its day/week cycle and its end conditions. The static
 * fields are read and written by the other scripts and reset by Menu. Update refreshes the labels,
 * then runs DayCycle, which turns day 6 into a weekend: recap, event choice, weekly deltas and a
 * new week. Loss happens when supporters reach 0 or money reaches -1000, and the game ends after
 * the fifth weekend.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public GameObject RecapCanvas;
    public Text _textPopularity;
    public Text _textMoney;
    public Text _textSupporters;
    public Text _dayCounter;
    public Text _addedMoney;
    public Text _addedPop;
    public Text _addedSupp;

    public TextMeshProUGUI _textWeekPopularity;
    public TextMeshProUGUI _textWeekMoney;
    public TextMeshProUGUI _textWeekSupporters;

    public GameObject covidPanel;
    public GameObject volbyPanel;
    public GameObject imigrantPanel;
    public GameObject zemetrasPanel;

    public static int popularity = 100;
    public static int money = 1000;
    public static int supporters = 10;
    public static int day = 1;
    public static int week = 0;
    public static bool hideUI = false;

    public static int weekPopularity = 0;
    public static int weekMoney = 0;
    public static int weekSupporters = 0;

    /// <summary>
    /// Snapshots taken at each weekend. The weekly deltas are measured against them.
    /// </summary>
    public static int endWeekPopularity = 100;
    public static int endWeekMoney = 1000;
    public static int endWeekSupporters = 10;

    void Start()
    {
        _addedMoney.enabled = false;
        _addedPop.enabled = false;
        _addedSupp.enabled = false;
        RecapCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        _textPopularity.text = popularity.ToString() + " %";
        _textMoney.text = money.ToString();
        _textSupporters.text = supporters.ToString();
        DayCycle();
        // Checked every frame, so the scene is loaded as soon as supporters reach 0.
        if (supporters <= 0)
        {
            SceneManager.LoadScene("Game_Over");
        }

        if (popularity >= 100)
        {
            popularity = 100;
        }
    }


    private void DayCycle()
    {


        
        // Days 1 to 5 only relabel the counter, combining the week number with a fixed day text.
        if (day == 1 )
        {
           _dayCounter.text= week.ToString() + " Týždeň Pon";
        }

        if (day == 2 )
        {
            _dayCounter.text= week.ToString() + " Týždeň Ut";
        }

        if (day == 3 )
        {
            _dayCounter.text= week.ToString() + " Týždeň Str";
        }

        if (day == 4 )
        {
            _dayCounter.text= week.ToString() + " Týždeň Št";
        }

        if (day == 5 )
        {
            _dayCounter.text= week.ToString() + " Týždeň Pia";
        }

        // Day 6 clamps popularity, cancels any pending spawn request and shows the recap.
        if (day == 6 )
        {
            if (popularity >= 100){
                popularity = 100;
            }
            Spawning.EventEnd = false;
            RecapCanvas.SetActive(true);
            _dayCounter.text= "weekend";
            // Called before week++, so GrandEvents sees the week that is ending.
            GrandEvents.ChoseEvent();
        
            weekPopularity = (popularity);
            // Money and supporters are shown as deltas, for example money 1300 against a snapshot
            // of 1000 gives 300. Popularity is shown as its absolute value.
            weekMoney = (money - endWeekMoney);
            weekSupporters = (supporters - endWeekSupporters);
            _textWeekPopularity.text = popularity.ToString() + "%";
            _textWeekMoney.text = weekMoney.ToString();
            _textWeekSupporters.text = weekSupporters.ToString();
    
            // The snapshot is stored after the deltas are computed, so the next week is measured
            // from here.
            endWeekMoney = money;
            endWeekPopularity = popularity;
            endWeekSupporters = supporters;
            day = 1;
            week ++;
        }

        // && binds tighter than ||. After the day-6 block the game ends once week reaches 5. A win
        // needs popularity ≥ 80 and supporters ≥ 60, for example 85 % and 70 supporters.
        if (week == 4 && day == 6 || week == 5)
        {
            if (popularity >= 80  && supporters>=60)
            {
                week = 0;
                day = 1;
               SceneManager.LoadScene("Win");
            }
            else{
               SceneManager.LoadScene("Game_Over");
            }
            
        }
        // Money at -1000 or lower ends the game regardless of the week.
        if (money <= -1000)
        {
            SceneManager.LoadScene("Game_Over");
        }
    }
}
