/*
 * Runs a visitor for events 1 to 3 of GrandEvents.Event. Update shows a request with a price and
 * watches the static yes and no flags. A choice starts a coroutine whose first step, HideButtons,
 * runs before the first yield, so it disables Update in the same frame. After two seconds the
 * coroutine changes Stats, shows the changes with AddStats, clears the flag, moves repCharacter4
 * by one and calls Despawn. Paying raises repCharacter4 and refusing lowers it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class character4 : MonoBehaviour
{
    public GameObject _yesButton;
    public GameObject _noButton;
    public Text _message;

    public Text _addedMoney;
    public Text _addedPop;
    public Text _addedSupp;
    /// <summary>
    /// Starts hiding the panel for one second, notifies PCManager if one exists, and looks up the
    /// shared delta labels by object name.
    /// </summary>
    void Start()
    {
        StartCoroutine(StartWait());
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava4();
        }

        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    IEnumerator StartWait()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _message.enabled = false;
        yield return new WaitForSeconds(1f);
        _message.enabled = true;
        _message.text = "";
        _yesButton.SetActive(true);
        _noButton.SetActive(true);
    }
    void HideUI()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _message.enabled = false;
    }
    /// <summary>
    /// Disabling the component stops Update from starting another coroutine for the same click. The
    /// coroutine already running is not stopped by this.
    /// </summary>
    void HideButtons()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        enabled = false;
    }
    void ShowUI()
    {
        _yesButton.SetActive(true);
        _noButton.SetActive(true);
        _message.enabled = true;
    }

    /// <summary>
    /// No branch checks money. A yes spends the full price even when Stats.money is lower; for
    /// example, 100 minus 200 leaves -100.
    /// </summary>
    void Update()
    {
        // The reply text is set before the coroutine starts. Because the coroutine disables Update
        // at once, the reply stays on screen during the two-second wait.
        if(GrandEvents.Event == 1) {
                _message.text = "Ahoj! V nemocnici nemáme dostatok miesta, potrebujeme priestor telocvične. (200$)";
                if(yes_button.clicked == 1 && no_button.clicked == 0) {
                    _message.text = "Ďakujem za ochotu!";
                    StartCoroutine(LendGym());
                }
                if(no_button.clicked == 1 && yes_button.clicked == 0) {
                    _message.text = "Nemyslíš na svojich občanov!";
                    StartCoroutine(RefuseGym());
                }
            }
            if(GrandEvents.Event == 2) {
                _message.text = "Ahoj! Začalo nám zatekať zo stropu, prispel by si na opravu? (300$)";
                if(yes_button.clicked == 1 && no_button.clicked == 0) {
                    _message.text = "Vďaka za podporu!";
                    StartCoroutine(FundRoofRepair());
                }
                if(no_button.clicked == 1 && yes_button.clicked == 0) {
                    _message.text = "Nemôžeme teraz operovať...";
                    StartCoroutine(RefuseRoofRepair());
                }
            }
            // Paying for medicine still costs 10 popularity, so both outcomes of this event lower
            // popularity.
            if(GrandEvents.Event == 3) {
                _message.text = "Ahoj! Utečenci so sebou piniesli nákazlivú chorobu! Potrebujeme peniaze na lieky! (400$)";
                if(yes_button.clicked == 1 && no_button.clicked == 0) {
                    _message.text = "Ďakujem Ti dobrý muž!";
                    StartCoroutine(FundMedicine());
                }
                if(no_button.clicked == 1 && yes_button.clicked == 0) {
                    _message.text = "Všetci sa nakazíme..!";
                    StartCoroutine(RefuseMedicine());
                }
            }
        // In week 5 the visitor is removed without Despawn, so Stats.day and the Spawning flags
        // stay unchanged.
        if(Stats.week == 5) {
                Destroy(gameObject);
            }
    }

    /// <summary>
    /// Hides the panel, advances Stats.day, sets both Spawning flags and destroys this object.
    /// </summary>
    void Despawn() {
        HideUI();
        Stats.day++;
        Spawning.NextEvent = true;
        Spawning.EventEnd = true;
        Destroy(gameObject);
    }

                    /// <summary>
                    /// Uses the same signed, coloured display as the other visitors. For example,
                    /// AddStats(-200, 5, 50) shows "-200" in red and "+5" and "+50" in green.
                    /// </summary>
                    void AddStats(int addmoney, int addpop, int addsupp) {
      _addedMoney.enabled = true;
      _addedPop.enabled = true;
      _addedSupp.enabled = true;
        if (addmoney < 0) { 
            _addedMoney.color = Color.red;
            _addedMoney.text = "-" + Mathf.Abs(addmoney).ToString();
        } else if (addmoney > 0) {
            _addedMoney.color = Color.green;
            _addedMoney.text = "+" + addmoney.ToString();
        } else if (addmoney == 0) {
        _addedMoney.enabled = false;
        }

         if (addpop < 0) { 
            _addedPop.color = Color.red;
            _addedPop.text = "-" + Mathf.Abs(addpop).ToString();
        } else if (addpop > 0) {
            _addedPop.color = Color.green;
            _addedPop.text = "+" + addpop.ToString();
        } else if (addpop == 0) {
        _addedPop.enabled = false;
        }

         if (addsupp < 0) { 
            _addedSupp.color = Color.red;
            _addedSupp.text = "-" + Mathf.Abs(addsupp).ToString();
        } else if (addsupp > 0) {
            _addedSupp.color = Color.green;
            _addedSupp.text = "+" + addsupp.ToString();
        } else if (addsupp == 0) {
        _addedSupp.enabled = false;
        }
    }

    IEnumerator SkrySpravu() {
        yield return new WaitForSeconds(1f);
        _addedMoney.enabled = false;
        _addedPop.enabled = false;
        _addedSupp.enabled = false;
    }
    /// <summary>
    /// The yes flag is cleared only after the wait. Update is already off, so the flag is not read
    /// again in the meantime.
    /// </summary>
    IEnumerator LendGym() {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity += 5;
        Stats.money -= 200;
        Stats.supporters += 50;
        AddStats(-200, 5, 50);
        yes_button.clicked = 0;
        CharacterStats.repCharacter4 += 1;
        Despawn();
    }
    /// <summary>
    /// Each refusal in this class costs 10 popularity and 10 supporters and no money. A zero money
    /// change hides that label.
    /// </summary>
    IEnumerator RefuseGym() {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 10;
        Stats.supporters -= 10;
        AddStats(0, -10, -10);
        no_button.clicked = 0;
        CharacterStats.repCharacter4 -= 1;
        Despawn();
    }
    IEnumerator FundRoofRepair() {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity += 5;
        Stats.money -= 300;
        Stats.supporters += 100;
        AddStats(-300, 5, 100);
        yes_button.clicked = 0;
        CharacterStats.repCharacter4 += 1;
        Despawn();
    }
    IEnumerator RefuseRoofRepair() {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 10;
        Stats.supporters -= 10;
        AddStats(0, -10, -10);
        no_button.clicked = 0;
        CharacterStats.repCharacter4 -= 1;
        Despawn();
    }
    IEnumerator FundMedicine() {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 10;
        Stats.money -= 400;
        Stats.supporters += 10;
        AddStats(-400, -10, 10);
        yes_button.clicked = 0;
        CharacterStats.repCharacter4 += 1;
        Despawn();
    }
    IEnumerator RefuseMedicine() {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 10;
        Stats.supporters -= 10;
        AddStats(0, -10, -10);
        no_button.clicked = 0;
        CharacterStats.repCharacter4 -= 1;
        Despawn();
    }
}
