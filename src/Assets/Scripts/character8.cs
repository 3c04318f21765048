/*
 * Runs one encounter with a character who asks for backing. After a one-second delay it shows a
 * prompt with yes/no buttons. Each frame it picks the question by Stats.week 0 or
 * GrandEvents.Event 1 or 2, and reads the static click flags of yes_button and no_button. An
 * answer starts a coroutine that disables this component, waits two seconds, applies its stat
 * changes if any, shows them through AddStats and moves CharacterStats.repCharacter8 by one.
 * Despawn then advances Stats.day, raises the Spawning flags and destroys the object; week 5
 * destroys it directly.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class character8 : MonoBehaviour
{
    public GameObject _yesButton;
    public GameObject _noButton;
    public Text _message;

    public Text _addedMoney;
    public Text _addedPop;
    public Text _addedSupp;

    void Start()
    {
        StartCoroutine(StartWait());
        // If no PCManager exists the call is skipped.
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava8();
        }

        // Found by name, overriding inspector values; GameObject.Find only returns active objects,
        // so a missing label makes GetComponent throw.
        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    /// <summary>
    /// Hides the buttons for one second so they cannot be pressed before the prompt is visible.
    /// </summary>
    IEnumerator StartWait()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _message.enabled = false;
        yield return new WaitForSeconds(1f);
        _message.enabled = true;
        _message.text = "Random text";

        _yesButton.SetActive(true);
        _noButton.SetActive(true);
    }

    void HideUI()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _message.enabled = false;
    }

    void HideButtons()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        // Disabling stops Update, so only one answer coroutine starts and the reply is not
        // replaced by the prompt; the coroutine still runs since the GameObject stays active.
        enabled = false;
    }

    void Update()
    {
        // These checks are independent ifs; when the week and an event both match, the later
        // block's text is shown for that frame.
        if (Stats.week == 0)
        {
            _message.text = "Podporíte nám petíciu proti 5G sieťam?";

            // An answer counts only while exactly one shared click flag is 1.
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Spoločne zachraníme svet.";
                StartCoroutine(weekZeroYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Nenechajte sa zotročiť.";
                StartCoroutine(weekZeroNo());
            }

        }


        if (GrandEvents.Event == 1)
        {
            _message.text = "Podporujete to, že nás vláda zatvára doma?";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Ale ja už to s manželom nevydržím!";
                StartCoroutine(eventOneYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Poďme zorganizovať protest! ";
                StartCoroutine(eventOneNo());
            }

        }

        if (GrandEvents.Event == 2)
        {
            _message.text = "Dovolíte Američanom, aby nás tu terorizovali strojom na zemetrasenie?";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Ako sa môžete pozrieť do zrkadla?";
                StartCoroutine(eventTwoYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Ďalšia radosť vo mne.";
                StartCoroutine(eventTwoNo());
            }

        }

        // At week 5 the object is removed without advancing the day or setting the Spawning flags.
        if (Stats.week == 5)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Advances the day and sets both Spawning flags before destroying this character.
    /// </summary>
    void Despawn()
    {
        Stats.day++;
        Spawning.NextEvent = true;
        Spawning.EventEnd = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// Labels only: callers change Stats separately and must pass the same numbers. Negative is red
    /// with a minus, positive green with a plus, and zero hides the label; (0, -10, 20) hides money
    /// and shows red -10 and green +20.
    /// </summary>
    void AddStats(int addmoney, int addpop, int addsupp)
    {
        _addedMoney.enabled = true;
        _addedPop.enabled = true;
        _addedSupp.enabled = true;

        if (addmoney < 0)
        {
            _addedMoney.color = Color.red;
            _addedMoney.text = "-" + Mathf.Abs(addmoney).ToString();
        }
        else if (addmoney > 0)
        {
            _addedMoney.color = Color.green;
            _addedMoney.text = "+" + addmoney.ToString();

        }
        else if (addmoney == 0)
        {
            _addedMoney.enabled = false;
        }

        if (addpop < 0)
        {
            _addedPop.color = Color.red;
            _addedPop.text = "-" + Mathf.Abs(addpop).ToString();
        }
        else if (addpop > 0)
        {
            _addedPop.color = Color.green;
            _addedPop.text = "+" + addpop.ToString();

        }
        else if (addpop == 0)
        {
            _addedPop.enabled = false;
        }

        if (addsupp < 0)
        {
            _addedSupp.color = Color.red;
            _addedSupp.text = "-" + Mathf.Abs(addsupp).ToString();
        }
        else if (addsupp > 0)
        {
            _addedSupp.color = Color.green;
            _addedSupp.text = "+" + addsupp.ToString();

        }
        else if (addsupp == 0)
        {
            _addedSupp.enabled = false;
        }
    }

    IEnumerator SkrySpravu()
    {
        yield return new WaitForSeconds(1f);
        _addedMoney.enabled = false;
        _addedPop.enabled = false;
        _addedSupp.enabled = false;
    }

    IEnumerator weekZeroYes()
    {
        HideButtons();

        yield return new WaitForSeconds(2f);
        
        Stats.supporters -= 15;

        AddStats(0, 0, -15);

        CharacterStats.repCharacter8 += 1;

        // The shared flag is cleared before Despawn so the next character does not inherit this
        // click.
        yes_button.clicked = 0;
        Despawn();
    }

    /// <summary>
    /// A refusal this week changes no stat and shows no delta labels.
    /// </summary>
    IEnumerator weekZeroNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;

        CharacterStats.repCharacter8 -= 1;

        Despawn();
    }

    IEnumerator eventOneYes()
    {
        HideButtons();

        yield return new WaitForSeconds(2f);

        Stats.popularity -= 20;

        AddStats(0, -20, 0);

        CharacterStats.repCharacter8 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventOneNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        Stats.popularity -= 10;
        Stats.supporters += 20;
        AddStats(0, -10, 20);

        no_button.clicked = 0;
        CharacterStats.repCharacter8 -= 1;

        Despawn();
    }

    IEnumerator eventTwoYes()
    {
        HideButtons();

        yield return new WaitForSeconds(2f);

        Stats.supporters -= 1;

        AddStats(0, 0, -1);

        CharacterStats.repCharacter8 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventTwoNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        // A refusal in event 2 gains one supporter; accepting loses one.
        Stats.supporters += 1;

        AddStats(0, 0, 1);

        no_button.clicked = 0;
        CharacterStats.repCharacter8 -= 1;

        Despawn();
    }




}
