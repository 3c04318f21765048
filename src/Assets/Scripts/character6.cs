/*
 * Runs one encounter with a single character. After a one-second delay it shows a prompt with
 * yes/no buttons. Each frame it picks the question from GrandEvents.Event 2 or 4 and reads the
 * shared static click flags of yes_button and no_button. An answer starts a coroutine that
 * disables this component, waits two seconds, changes Stats, shows the changes through AddStats,
 * moves CharacterStats.repCharacter6 by one and clears the flag. Despawn then advances Stats.day,
 * raises the Spawning flags and destroys the object.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class character6 : MonoBehaviour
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
        // Without a PCManager in the scene the notification is skipped.
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava6();
        }

        // The delta labels are found by name, replacing any inspector values; GameObject.Find sees
        // only active objects, so a missing label makes GetComponent throw.
        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    /// <summary>
    /// Buttons stay inactive for the first second so they cannot be pressed before the prompt
    /// appears.
    /// </summary>
    IEnumerator StartWait()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _message.enabled = false;
        yield return new WaitForSeconds(1f);
        _message.enabled = true;
        _message.text = "Zbieram hlasy za zrušenie miestnej skládky. Podpíšete mi to?";
        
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
        // Disabling the component stops Update, so the answer coroutine starts only once and the
        // reply text is no longer overwritten by the prompt; running coroutines continue since the
        // GameObject stays active.
        enabled = false;
    }

    void Update()
    {

        if (GrandEvents.Event == 2)
        {
            _message.text = "Pochválen! Potrebujem peniaze na opravu kostola! (500$)";

            // An answer counts only when exactly one of the two shared click flags is 1.
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Haleluja! Ďakujem synu!";
                StartCoroutine(praiseYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Rúhaš sa synu!";
                StartCoroutine(praiseNo());
            }

        }

        if (GrandEvents.Event == 4)
        {
            _message.text = "Pochválen! Prídete sa vyspovedať pred voľbami?";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Výborne synu!";
                StartCoroutine(voteYes());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Ty nie si pravý kresťan!";
                StartCoroutine(voteNo());
            }

        }

        // Week 5 removes the character without advancing the day or raising the Spawning flags.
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
    /// Only updates the labels; callers change Stats themselves, so both must match. Negative shows
    /// red with a minus, positive green with a plus, and zero hides the label: (-500, 50, 100)
    /// gives red -500, green +50, green +100.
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
        else if(addmoney == 0)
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
        else if(addpop == 0)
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
        else if(addsupp == 0)
        {
            _addedSupp.enabled = false;
        }
    }

    IEnumerator SkrySpravu()
    {
        yield return new WaitForSeconds(1f);
        _addedMoney.enabled = false;
        _addedPop.enabled=false;
        _addedSupp.enabled=false;
    }

    IEnumerator praiseYes()
    {
        HideButtons();

        // The wait leaves the reply on screen for two seconds before stats change.
        yield return new WaitForSeconds(2f);

        Stats.popularity += 50;
        Stats.money -= 500;
        Stats.supporters += 100;

        AddStats(-500, 50, 100);

        CharacterStats.repCharacter6 += 1;

        // Clearing the shared flag before Despawn keeps the next character from reading this click
        // as its answer.
        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator praiseNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 50;
        Stats.supporters -= 10;

        AddStats(0, -50, -10);

        no_button.clicked = 0;
        CharacterStats.repCharacter6 -= 1;

        Despawn();
    }

    IEnumerator voteYes()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity += 5;
        Stats.supporters += 20;
        AddStats(0, 5, 20);

        CharacterStats.repCharacter6 += 1;

        yes_button.clicked = 0;
        Despawn();
    }

    IEnumerator voteNo()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 20;
        Stats.supporters -= 10;

        AddStats(0, -20, -10);
        

        no_button.clicked = 0;
        CharacterStats.repCharacter6 -= 1;

        Despawn();
    }

}
