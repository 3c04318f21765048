/*
 * Runs one encounter with a character who offers money. After a one-second delay it shows a prompt
 * with yes/no buttons. Each frame it selects the offer by Stats.week 0 or GrandEvents.Event 3 or
 * 4, and reads the static click flags of yes_button and no_button. Every accepted offer adds 500
 * money and takes 50 popularity; every refusal changes only the reputation. Each answer coroutine
 * disables the component, waits two seconds, applies its changes, moves
 * CharacterStats.repCharacter7 by one and ends in Despawn, which advances Stats.day, raises the
 * Spawning flags and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class character7 : MonoBehaviour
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
        // A scene without PCManager simply skips the notification.
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava7();
        }

        // Found by name at start, replacing inspector values; a missing or inactive object makes
        // GetComponent throw.
        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    /// <summary>
    /// Buttons stay inactive for one second; if Update matches a case, it overwrites this greeting
    /// on a later frame.
    /// </summary>
    IEnumerator StartWait()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _message.enabled = false;
        yield return new WaitForSeconds(1f);
        _message.enabled = true;
        _message.text = "Zdravím. Ak si chceš privyrobiť, kontaktuj ma.";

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
        // Disabling stops Update, so one answer starts one coroutine and the reply text stays; the
        // coroutine keeps running because the GameObject remains active.
        enabled = false;
    }

    void Update()
    {

        // The week check and both event checks are separate ifs, so when several match in a frame
        // the last one sets the text shown.
        if (Stats.week == 0)
        {
            _message.text = "Zdravím. Ak si chceš privyrobiť, kontaktuj ma. (+500$)";

            // Exactly one flag must be 1 for an answer to count.
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Radosť obchodovať.";
                StartCoroutine(weekZeroYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Nechaj tak.";
                StartCoroutine(weekZeroNo());
            }

        }


        if (GrandEvents.Event == 3)
        {
            _message.text = "Zdravím. Viem vyriešiť problém s migrantmi. (+500$)";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Pustím sa hneď do roboty.";
                StartCoroutine(eventThreeYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Keď sa chcete trápiť.";
                StartCoroutine(eventThreeNo());
            }

        }

        if (GrandEvents.Event == 4)
        {
            _message.text = "Zdravím. Nechcete pomôcť s víťazstvom? (+500$)";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Múdra voľba.";
                StartCoroutine(eventFourYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Na vašom mieste by som si to ešte premyslel. ";
                StartCoroutine(eventFourNo());
            }

        }

        // Week 5 destroys the character without advancing the day or setting the Spawning flags.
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
    }

    /// <summary>
    /// Shows deltas only; callers update Stats separately. The sign picks colour and prefix and
    /// zero hides the label, e.g. (500, -50, 0) gives green +500, red -50 and a hidden supporters
    /// label.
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
    /// Hides the three delta labels after one second.
    /// </summary>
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
        Stats.popularity -= 50;
        Stats.money += 500;

        AddStats(500, -50, 0);

        CharacterStats.repCharacter7 += 1;

        // Resetting the shared flag before Despawn stops the next character from taking this click
        // as its answer.
        yes_button.clicked = 0;
        Despawn();
    }

    /// <summary>
    /// A refusal changes no stat and does not call AddStats, so no delta label is switched on.
    /// </summary>
    IEnumerator weekZeroNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;

        CharacterStats.repCharacter7 -= 1;

        Despawn();
    }

    IEnumerator eventThreeYes()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 50;
        Stats.money += 500;
        AddStats(500, -50, 0);

        CharacterStats.repCharacter7 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventThreeNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        no_button.clicked = 0;
        CharacterStats.repCharacter7 -= 1;

        Despawn();
    }

    IEnumerator eventFourYes()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        Stats.popularity -= 50;
        Stats.money += 500;
        AddStats(500, -50, 0);

        CharacterStats.repCharacter7 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator eventFourNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);

        no_button.clicked = 0;
        CharacterStats.repCharacter7 -= 1;

        Despawn();
    }
}
