/*
 * Runs an activist visitor with two requests: a farm complaint in week 0 and a Covid-denial plea
 * in event 1. StartWait shows petition text after one second, but from the next frame on, Update
 * overwrites it whenever one of those conditions holds. A choice starts a coroutine that disables
 * Update at once via HideButtons and waits two seconds. It then changes Stats, shows the changes
 * through AddStats, clears the flag, moves repCharacter5 by one and calls Despawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class character5 : MonoBehaviour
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
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava5();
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
        enabled = false;
    }

    /// <summary>
    /// In both requests, yes means agreeing with the visitor and raises repCharacter5, while no
    /// lowers it.
    /// </summary>
    void Update()
    {
       if(Stats.week == 0) {
            _message.text = "Čau! V tunajšej farme sú neľudské podmienky, rob s tým niečo!";
            if(yes_button.clicked == 1 && no_button.clicked == 0) {
                _message.text = "Som rada, že sa zaujímaš o dobro zvierat!";
                StartCoroutine(HelpFarmAnimals());
            }
            if(no_button.clicked == 1 && yes_button.clicked == 0) {
                _message.text = "Zapredaný kapitalista!";
                StartCoroutine(IgnoreFarmAnimals());
            }
        }
       if(GrandEvents.Event == 1) {
            _message.text = "Čau! Prestaň podporovať tieto poplašné správy, Covid neexistuje!";
            if(yes_button.clicked == 1 && no_button.clicked == 0) {
                _message.text = "Mám dobré zdroje.";
                StartCoroutine(AgreeCovidDenial());
            }
            if(no_button.clicked == 1 && yes_button.clicked == 0) {
                _message.text = "Tak si ver týmto nezmyslom!";
                StartCoroutine(RejectCovidDenial());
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
                    /// Negative changes show in red with a minus sign, positive ones in green with
                    /// a plus sign, and a zero hides its label. For example, AddStats(0, 50, 50)
                    /// hides money and shows "+50" twice.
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
    /// Helping costs no money and gives 50 popularity and 50 supporters.
    /// </summary>
    IEnumerator HelpFarmAnimals()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity += 50;
        Stats.supporters += 50;
        AddStats(0, 50, 50);
        yes_button.clicked = 0;
        CharacterStats.repCharacter5 += 1;
        Despawn();
    }
    /// <summary>
    /// Refusing earns 300 money and costs 50 popularity. Supporters are unchanged, so AddStats
    /// hides that label.
    /// </summary>
    IEnumerator IgnoreFarmAnimals()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 50;
        Stats.money += 300;
        AddStats(300, -50, 0);
        no_button.clicked = 0;
        CharacterStats.repCharacter5 -= 1;
        Despawn();
    }
    /// <summary>
    /// Agreeing costs 10 popularity for a single supporter.
    /// </summary>
    IEnumerator AgreeCovidDenial()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 10;
        Stats.supporters += 1;
        AddStats(0, -10, 1);
        yes_button.clicked = 0;
        CharacterStats.repCharacter5 += 1;
        Despawn();
    }
    /// <summary>
    /// Rejecting removes one supporter only. AddStats(0, 0, -1) hides the money and popularity
    /// labels.
    /// </summary>
    IEnumerator RejectCovidDenial()
    {
        HideButtons();
        yield return new WaitForSeconds(2f);
        Stats.supporters -= 1;
        AddStats(0, 0, -1);
        no_button.clicked = 0;
        CharacterStats.repCharacter5 -= 1;
        Despawn();
    }
    
}
