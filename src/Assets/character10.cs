/*
 * Runs a recurring encounter whose question depends on game state: one question in week 0, and
 * others when GrandEvents.Event is 3 or 4. Update rewrites the message every frame and starts the
 * outcome coroutine that matches whichever single click flag is set. Each outcome disables the
 * script, waits two seconds, applies fixed changes to Stats popularity and supporters, mirrors
 * them in the delta labels through AddStats, moves repCharacter10 by one and despawns. Money is
 * never changed here, so every AddStats call passes 0 for money and its label stays hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class character10 : MonoBehaviour
{
    // Premenná pre pripojené tlačidlá a správu
    public GameObject _yesButton;
    public GameObject _noButton;
    public Text _message;
    public Text _addedMoney;
    public Text _addedPop;
    public Text _addedSupp;

    // Funkcia, pri štarte aktivuje vzhľad
    void Start()
    {
        StartCoroutine(StartWait());

        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava10();
        }

        // The delta labels are looked up by object name, which replaces any Inspector assignment,
        // so objects with these names must be active in the scene when the character starts.
        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    // Funkcia skryje a zobrazí tlačidlá
    IEnumerator StartWait()
    {
        _yesButton.SetActive(false); _noButton.SetActive(false); _message.enabled = false;
        yield return new WaitForSeconds(1.0f);
        _message.enabled = true;
        _message.text = "Random text";
        _yesButton.SetActive(true); _noButton.SetActive(true);
    }

    // Funkcia skryje správu a tlačidlá
    void HideUI()
    {
        _yesButton.SetActive(false); _noButton.SetActive(false); _message.enabled = false;
    }

    // Funkcia pre skriváná tlačidiel
    void HideButtons()
    {
        _yesButton.SetActive(false); _noButton.SetActive(false);
        // Disabling the component stops Update, so a click starts its coroutine only once even
        // though the flag stays set for the two-second wait.
        enabled = false;
    }

    void Update()
    {
        if (Stats.week == 0)
        {
            _message.text = "Podporujete, aby sa nám slovenská spoločnosť otepľovala?";

            // Each branch fires only when exactly one flag is set; with both set or neither set,
            // nothing happens and the question stays up.
            if (yes_button.clicked == 0 && no_button.clicked == 1)
            {
                _message.text = "Sláva tradičnej rodine."; StartCoroutine(RejectWarming());
            }

            if (no_button.clicked == 0 && yes_button.clicked == 1)
            {
                _message.text = "Šíriteľ C02.";
                StartCoroutine(SupportWarming());
            }
        }
        if (GrandEvents.Event == 3)
        {
            _message.text = "Vykúrite tých migrantov preč?";
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Veru tak. Preč s nimi.";
                StartCoroutine(ExpelMigrants());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Ničiteľ národa.";
                StartCoroutine(RefuseExpel());
            }
        }          
        if (GrandEvents.Event == 4)
        {
            _message.text = "Zastavíte tých hnusných slniečkarov?";
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Pravý národovec.";
                StartCoroutine(StopActivists());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Americký agent.";
                StartCoroutine(RefuseStop());
            }
        }          
         // In week 5 the character is removed without Despawn, so Stats.day and the Spawning flags
         // are not touched.
         if (Stats.week == 5)
        {
            Destroy(gameObject);
        }
    }

    void Despawn()
    {
        HideUI();
        Stats.day++;
        Spawning.NextEvent = true;
        Spawning.EventEnd = true;
        Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so this reset still runs. The click flags
        // are static and shared, so clearing both keeps the next character's Update from reacting
        // to this answer.
        yes_button.clicked = 0; no_button.clicked = 0;
    }

    /// <summary>
    /// Shows each delta as a signed, coloured label, or hides the label when the delta is zero. For
    /// example, AddStats(0, -10, 20) hides the money label, shows a red "-10" for popularity and
    /// shows a green "+20" for supporters.
    /// </summary>
    void AddStats(int addmoney, int addpop, int addsupp)
    {
        // All three labels are enabled first, so a label hidden by an earlier zero delta reappears
        // when this call gives it a value.
        _addedMoney.enabled = true;
        _addedPop.enabled = true;
        _addedSupp.enabled = true;

        if (addmoney < 0)
        {
            _addedMoney.color = Color.red;
            // Mathf.Abs drops the sign so the explicit "-" is not doubled.
            _addedMoney.text = "-" + Mathf.Abs(addmoney);
        }
        else if (addmoney > 0)
        {
            _addedMoney.color = Color.green;
            _addedMoney.text = "+" + addmoney;
        }
        else if (addmoney == 0)
        {
            _addedMoney.enabled = false;
        }

        if (addpop < 0)
        {
            _addedPop.color = Color.red;
            _addedPop.text = "-" + Mathf.Abs(addpop);
        }
        else if (addpop > 0)
        {
            _addedPop.color = Color.green;
            _addedPop.text = "+" + addpop;
        }
        else if (addpop == 0)
        {
            _addedPop.enabled = false;
        }

        if (addsupp < 0)
        {
            _addedSupp.color = Color.red;
            _addedSupp.text = "-" + Mathf.Abs(addsupp);
        }
        else if (addsupp > 0)
        {
            _addedSupp.color = Color.green;
            _addedSupp.text = "+" + addsupp;
        }
        else if (addsupp == 0)
        {
            _addedSupp.enabled = false;
        }
    }

    IEnumerator RejectWarming()
    {
                    HideButtons();
                    yield return new WaitForSeconds(2.0f);
                    Stats.popularity += 10;
                    Stats.supporters -= 10;
                    AddStats(0, 10, -10);
                    // On each yes path repCharacter10 rises by one and the yes flag is cleared;
                    // each no path lowers it by one and clears the no flag.
                    CharacterStats.repCharacter10 += 1; yes_button.clicked = 0;
                    Despawn();
    }

    IEnumerator SupportWarming()
    {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity -= 10;
            Stats.supporters += 10;
            AddStats(0, -10, 10);                      
            no_button.clicked = 0;
            CharacterStats.repCharacter10 -= 1;
            Despawn();
    }

    IEnumerator ExpelMigrants()
    {
                HideButtons();
                yield return new WaitForSeconds(2.0f);
                Stats.popularity -= 10;
                Stats.supporters += 20;
                AddStats(0, -10, 20);                
                CharacterStats.repCharacter10 += 1; yes_button.clicked = 0;
                Despawn();
    }

    IEnumerator RefuseExpel()
    {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 10;
            Stats.supporters -= 20;
            AddStats(0, 10, -20);
            no_button.clicked = 0;
            CharacterStats.repCharacter10 -= 1;
            Despawn();
    }

    IEnumerator StopActivists()
    {
                HideButtons();
                yield return new WaitForSeconds(2.0f);
                Stats.popularity -= 10;
                Stats.supporters += 50;
                AddStats(0, -10, 50);                
                CharacterStats.repCharacter10 += 1; yes_button.clicked = 0;
                Despawn();
    }

    IEnumerator RefuseStop()
    {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 50;
            Stats.supporters -= 10;
            AddStats(0, 50, -10);
            no_button.clicked = 0;
            CharacterStats.repCharacter10 -= 1;
            Despawn();
    }
}
