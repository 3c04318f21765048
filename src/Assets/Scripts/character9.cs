/*
 * Runs one encounter with a character whose requests depend on GrandEvents.Event 1, 3 or 4. After
 * a one-second delay it shows a prompt with yes/no buttons. Each frame it sets the question and
 * reads the static click flags of yes_button and no_button. An answer starts a coroutine that
 * disables this component, waits two seconds, changes money, popularity or supporters in Stats,
 * shows the changes through AddStats and moves CharacterStats.repCharacter9 by one. Despawn then
 * advances Stats.day, raises the Spawning flags and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class character9 : MonoBehaviour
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
        // The notification is skipped when the scene has no PCManager.
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava9();
        }

        // Delta labels are found by name, replacing inspector values; an absent or inactive object
        // makes GetComponent throw.
        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    /// <summary>
    /// Buttons stay inactive for one second. With no event of 1, 3 or 4, Update never replaces the
    /// text set here.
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
        // Disabling stops Update, so one click starts one coroutine and the reply stays on screen;
        // the coroutine keeps running because the GameObject is still active.
        enabled = false;
    }


    void Update()
    {
        // Without a week check, only the event number selects the question.
        if (GrandEvents.Event == 1)
        {
            _message.text = "Mladý pán, dovolíte nám chodiť na omše? ";

            // Exactly one shared flag must be 1 for the answer to count.
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Nech ťa Boh ochraňuje.";
                StartCoroutine(eventOneYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Bodaj by sa ti všetky kríže prevrátili.";
                StartCoroutine(eventOneNo());
            }

        }

        if (GrandEvents.Event == 3)
        {
            _message.text = "Mladý pán, preplatíte mi škody na mojom záhonku po vyčínaní tých chuligánov? (50$)";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "My kresťania musíme držať spolu.";
                StartCoroutine(eventThreeYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Pošlem na vás svojho syna.";
                StartCoroutine(eventThreeNo());
            }

        }

        if (GrandEvents.Event == 4)
        {
            _message.text = "Mladý pán, prispejete nám na zájazd do Fatimy? (50$)";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Boh ti to sto razy oplatí.";
                StartCoroutine(eventFourYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Vyžalujem sa farárovi.";
                StartCoroutine(eventFourNo());
            }

        }

        // Week 5 destroys the character without advancing the day or raising the Spawning flags.
        if (Stats.week == 5)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Hides the prompt and buttons, advances the day, sets both Spawning flags and destroys this
    /// character.
    /// </summary>
    void Despawn()
    {
        HideUI();
        Stats.day++;
        Spawning.NextEvent = true;
        Spawning.EventEnd = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// Display only; callers update Stats themselves with the same numbers. Negative is red with a
    /// minus, positive green with a plus, and zero hides the label: (-50, 50, 50) gives red -50,
    /// green +50, green +50.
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

    /// <summary>
    /// Hides the three delta labels after a one-second wait.
    /// </summary>
    IEnumerator SkrySpravu()
    {
        yield return new WaitForSeconds(1f);
        _addedMoney.enabled = false;
        _addedPop.enabled = false;
        _addedSupp.enabled = false;
    }

    IEnumerator eventOneYes()
    {
        HideButtons();

        yield return new WaitForSeconds(2f);

        Stats.popularity -= 10;
        Stats.supporters += 10;

        AddStats(0, -10, 10);

        CharacterStats.repCharacter9 += 1;

        // Clearing the shared flag before Despawn keeps the next character from reading this click
        // as its answer.
        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventOneNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        Stats.supporters -= 1;

        AddStats(0, 0, -1);

        no_button.clicked = 0;
        CharacterStats.repCharacter9 -= 1;

        Despawn();
    }

    IEnumerator eventThreeYes()
    {
        HideButtons();

        yield return new WaitForSeconds(2f);
        Stats.popularity += 10;
        Stats.money -= 50;

        AddStats(-50, 10, 0);

        CharacterStats.repCharacter9 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventThreeNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        // Refusing in event 3 costs 10 popularity and changes nothing else.
        Stats.popularity -= 10;

        AddStats(0, -10, 0);

        no_button.clicked = 0;
        CharacterStats.repCharacter9 -= 1;

        Despawn();
    }

    IEnumerator eventFourYes()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        // Accepting the event 4 request costs 50 money but adds 50 popularity and 50 supporters;
        // refusing loses 20 of each of the last two.
        Stats.popularity += 50;
        Stats.money -= 50;
        Stats.supporters += 50;

        AddStats(-50, 50, 50);

        CharacterStats.repCharacter9 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventFourNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        Stats.popularity -= 20;
        Stats.supporters -= 20;

        AddStats(0, -20, -20);

        no_button.clicked = 0;
        CharacterStats.repCharacter9 -= 1;

        Despawn();
    }

}
