/*
 * Runs a recurring encounter that asks for money or help, with a different request in week 0 and
 * for GrandEvents.Event values 1 to 4. Update rewrites the request every frame and starts the
 * outcome coroutine for whichever single click flag is set. Each outcome disables the script,
 * waits two seconds, changes some of Stats money, popularity and supporters by fixed amounts and
 * shows those amounts through AddStats. It then moves repCharacter2 up by one on yes or down by
 * one on no and despawns. The accumulated repCharacter2 decides which request appears at event 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class character2 : MonoBehaviour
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

        // Notifies a PCManager in the scene if one exists; without one the encounter still runs.
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava2();
        }

        // Looking the labels up by object name replaces any Inspector assignment, so objects with
        // these names must be active when the character starts.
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
        // This text is shown only briefly, because Update overwrites the message every frame once
        // a matching week or event condition holds.
        _message.text = "Servus, žena ma vyhodila z domu a nemám na jedlo, pomôžeš mi?";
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
        // Disabling the component stops Update, so a click starts its outcome coroutine once
        // rather than on every frame of the two-second wait.
        enabled = false;
    }

    void Update()
    {
        if (Stats.week == 0)
        {
            _message.text = "Servus, žena ma vyhodila z domu a nemám na jedlo, pomôžeš mi? (50$)";

            // Checking both flags means a branch fires only when exactly one button is marked
            // clicked; with both or neither set, the request stays up.
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                // The coroutine keeps running after HideButtons disables the script, because
                // disabling a MonoBehaviour does not stop its coroutines.
                _message.text = "Raz ti to oplatím!"; StartCoroutine(HelpWithFood());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Ty nemilosrdný vagabund!";
                StartCoroutine(RefuseFood());
            }
        }
        if (GrandEvents.Event == 1)
        {
            _message.text = "Servus, mojim kamošom je zle a nemajú na test, podporíš nás prosím? (100$)";
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Raz ti to oplatím";
                StartCoroutine(SupportFriends());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Pff, takto sa správať..";
                StartCoroutine(RefuseFriends());
            }
        }
        if (GrandEvents.Event == 2)
        {
            _message.text = "Servus, zariadiš krčmárovi nové priestori na podnikanie? (1000$)";

            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Výborne prvá runda je na mňa! (Keď budem pri peniazoch)";
                StartCoroutine(FundPub());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "A kde mám teraz piť?";
                StartCoroutine(RefusePub());
            }
        }
        if (GrandEvents.Event == 3)
        {
            _message.text = "Servus, v parku ma včera prepadli cudzinci a ja nemám na doktora. (50$)";
            if (yes_button.clicked == 1 && no_button.clicked == 0)
            {
                _message.text = "Raz ti to oplatím!";
                StartCoroutine(PayDoctor());
            }

            if (no_button.clicked == 1 && yes_button.clicked == 0)
            {
                _message.text = "Cudzincov chrániš! Domácich ničíš!";
                StartCoroutine(RefuseDoctor());
            }
        }
        if (GrandEvents.Event == 4)
        {
            // repCharacter2 is the running sum of earlier answers, +1 for each yes and -1 for each
            // no. For example, yes to the food, no to the friends and no to the pub gives -1,
            // which selects the blockade demand below instead of the offer of help.
            if (CharacterStats.repCharacter2 >= 0)
            {
                _message.text = "Nenašla by sa pre mňa nejaká robota pri rátaní hlasov? Chcem byť prospešný pre spoločnosť.";
                if (yes_button.clicked == 1 && no_button.clicked == 0)
                {
                    _message.text = "Poviem kamarátom, aby prišli k urnám,";
                    StartCoroutine(AcceptVoteHelp());
                }

                if (no_button.clicked == 1 && yes_button.clicked == 0)
                {
                    _message.text = "Keď pomoc nepotrebuješ...";
                    StartCoroutine(RefuseVoteHelp());
                }
            }
            // The two conditions are complementary, so exactly one of these requests is shown at
            // event 4.
            if (CharacterStats.repCharacter2 < 0)
            {
                _message.text = "Servus, ak nezaplatíš, budeme blokovať volebné miestnosti! (100$)";
                if (yes_button.clicked == 1 && no_button.clicked == 0)
                {
                    _message.text = "Múdre rozhodnutie!";
                    StartCoroutine(PayBlockade());
                }

                if (no_button.clicked == 1 && yes_button.clicked == 0)
                {
                    _message.text = "Však uvidíš!";
                    StartCoroutine(RefuseBlockade());
                }
            }
        }
        // In week 5 the character is removed without Despawn, so Stats.day and the Spawning flags
        // are left unchanged.
        if (Stats.week == 5)
        {
            Destroy(gameObject);
        }
    }

    // Despawnuje objekt
    void Despawn()
    {
        HideUI();
        // Each finished encounter advances Stats.day by exactly one. Clearing the click flag is
        // left to the calling coroutine here, unlike character10.
        Stats.day++;
        Spawning.NextEvent = true;
        Spawning.EventEnd = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// Only mirrors Stats changes in the three delta labels and does not apply the arguments to
    /// Stats. Callers change Stats themselves and must pass matching values.
    /// </summary>
    void AddStats(int addmoney, int addpop, int addsupp)
    {
        _addedMoney.enabled = true;
        _addedPop.enabled = true;
        _addedSupp.enabled = true;

        // Worked example: AddStats(-1000, 10, 50) from FundPub shows a red "-1000" money label, a
        // green "+10" popularity label and a green "+50" supporters label.
        if (addmoney < 0)
        {
            _addedMoney.color = Color.red;
            _addedMoney.text = "-" + Mathf.Abs(addmoney);
        }
        else if (addmoney > 0)
        {
            _addedMoney.color = Color.green;
            _addedMoney.text = "+" + addmoney;
        }
        else if (addmoney == 0)
        {
            // A zero delta hides its label, so labels appear only for the stats the outcome
            // actually changes.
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

    IEnumerator SkrySpravu()
    {
        yield return new WaitForSeconds(1.0f);
        _addedMoney.enabled = false;
        _addedPop.enabled = false;
        _addedSupp.enabled = false;
    }
        IEnumerator HelpWithFood()
        {
            HideButtons();
            // The two-second wait keeps the reply visible before Despawn hides it.
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 10;
            Stats.money -= 50;
            Stats.supporters += 1;
            AddStats(-50, 10, 1);
            // The click flags are static and shared with the other characters, so clearing the yes
            // flag keeps the next character from reacting to this answer.
            yes_button.clicked = 0;
            CharacterStats.repCharacter2 += 1;
        Despawn();
        }

        IEnumerator RefuseFood()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            // Refusing the first request costs popularity and supporters but no money, so AddStats
            // gets 0 for money and hides that label.
            Stats.popularity -= 10;
            Stats.supporters -= 1;
            AddStats(0, -10, -1);
            no_button.clicked = 0;
            CharacterStats.repCharacter2 -= 1;
        Despawn();
    }

        IEnumerator SupportFriends()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 10;
            Stats.money -= 100;
            Stats.supporters += 10;
            AddStats(-100, 10, 10);
            yes_button.clicked = 0;
            CharacterStats.repCharacter2 += 1;
            Despawn();
        }

        IEnumerator RefuseFriends()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity -= 20;
            Stats.supporters -= 10;
            AddStats(0, -20, -10);
            no_button.clicked = 0;
            CharacterStats.repCharacter2 -= 1;
            Despawn();
        }

        IEnumerator FundPub()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 10;
            Stats.money -= 1000;
            Stats.supporters += 50;
            AddStats(-1000, 10, 50);
            yes_button.clicked = 0;
            CharacterStats.repCharacter2 += 1;
            Despawn();
        }

        IEnumerator RefusePub()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity -= 50;
            Stats.supporters -= 50;
            AddStats(0, -50, -50);
            no_button.clicked = 0;
            CharacterStats.repCharacter2 -= 1;
            Despawn();
        }

        IEnumerator PayDoctor()
        {      
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 10;
            Stats.money -= 50;
            Stats.supporters += 1;
            AddStats(-50, 10, 1);
            yes_button.clicked = 0;
            CharacterStats.repCharacter2 += 1;
        Despawn();
        }

        IEnumerator RefuseDoctor()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity -= 10;
            Stats.supporters -= 1;
            AddStats(0, -10, -1);
            no_button.clicked = 0;
            CharacterStats.repCharacter2 -= 1;
            Despawn();
        }

        IEnumerator AcceptVoteHelp()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity += 10;
            // This is the only outcome in the file that adds supporters without spending money:
            // +100 supporters and +10 popularity.
            Stats.supporters += 100;
            AddStats(0, 10, 100);
            yes_button.clicked = 0;
            CharacterStats.repCharacter2 += 1;
            Despawn();
        }

        IEnumerator RefuseVoteHelp()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            Stats.popularity -= 10;
            Stats.supporters -= 1;
            // Declining the offer still costs 100 money, so RefuseVoteHelp lowers all three stats.
            Stats.money -= 100;
            AddStats(-100, -10, -1);
            no_button.clicked = 0;
            CharacterStats.repCharacter2 -= 1;
            Despawn();
        }

        IEnumerator PayBlockade()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            // Paying the blockade changes only money, so AddStats hides the popularity and
            // supporters labels.
            Stats.money -= 100;
            AddStats(-100, 0, 0);
            yes_button.clicked = 0;
            CharacterStats.repCharacter2 += 1;
            Despawn();
        }

        IEnumerator RefuseBlockade()
        {
            HideButtons();
            yield return new WaitForSeconds(2.0f);
            // Refusing the blockade costs ten times the payment, 1000 money instead of 100, plus
            // 10 supporters.
            Stats.money -= 1000;
            Stats.supporters -= 10;
            AddStats(-1000, 0, -10);
            no_button.clicked = 0;
            CharacterStats.repCharacter2 -= 1;
            Despawn();
        }
    }
