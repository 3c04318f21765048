/*
 * Runs one visitor's dialogue. Start notifies PCManager and looks up the shared delta labels, and
 * StartWait hides the panel for a second. Update then picks a prompt from Stats.week,
 * GrandEvents.Event and CharacterStats.repCharacter3, and watches the static yes_button.clicked
 * and no_button.clicked flags. A choice disables the component through HideButtons and starts a
 * coroutine. That coroutine waits, changes Stats, shows the changes through AddStats, clears the
 * flag and calls Despawn. The interviews in events 1 to 3 take two steps: SecondQuestion switches
 * the same Update to a follow-up question, and the component is re-enabled to read the second
 * answer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class character3 : MonoBehaviour
{
    public GameObject _yesButton;
    public GameObject _noButton;
    public Text _message;

    /// <summary>
    /// Interview stage for events 1 to 3. It is 0 while the opening offer is shown. It becomes 1
    /// once StartCovidInterview, StartRepairInterview or StartMigrantInterview has accepted the
    /// offer and the follow-up question is asked. The answer coroutines and Despawn set it back to
    /// 0.
    /// </summary>
    private int SecondQuestion;

    /// <summary>
    /// Labels showing the latest change to money, popularity and supporters. Start overwrites all
    /// three with scene lookups, so values assigned in the inspector are replaced.
    /// </summary>
    public Text _addedMoney;
    public Text _addedPop;
    public Text _addedSupp;
    /// <summary>
    /// StartWait is started first, so the buttons are hidden from the first frame. PCManager is
    /// told about this visitor only if one exists in the scene. The three labels are found by
    /// object name, so GameObject.Find must return an active object for each name, or GetComponent
    /// throws.
    /// </summary>
    void Start()
    {
        StartCoroutine(StartWait());
        PCManager pcManager = FindObjectOfType<PCManager>();
        if (pcManager != null)
        {
            pcManager.enteredPostava3();
        }

        _addedMoney = GameObject.Find("PridaneMoney").GetComponent<Text>();
        _addedPop = GameObject.Find("PridanaPopularita").GetComponent<Text>();
        _addedSupp = GameObject.Find("PridaniSupporters").GetComponent<Text>();
    }

    /// <summary>
    /// Keeps the panel hidden for one second. Update already runs during this time and writes
    /// prompt text to the disabled message. Whenever a prompt applies, the next frame replaces the
    /// empty text set here.
    /// </summary>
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
    /// Besides hiding the buttons, this turns the component off, so Update stops running and cannot
    /// start a second coroutine for the same click. Coroutines already started keep running,
    /// because disabling a MonoBehaviour does not stop them.
    /// </summary>
    void HideButtons()
    {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        enabled = false;
    }
    /// <summary>
    /// Called every frame while SecondQuestion is 1. It re-shows the buttons that were hidden when
    /// the interview was accepted.
    /// </summary>
    void ShowButtons()
    {
        _yesButton.SetActive(true);
        _noButton.SetActive(true);
    }
    void ShowUI()
    {
        _yesButton.SetActive(true);
        _noButton.SetActive(true);
        _message.enabled = true;
    }

    void Update()
    {
       // Week 0 offer. Accepting needs at least 50 money. When both flags are set, none of these
       // branches fires.
       if(Stats.week == 0) {
            _message.text = "Zdar! Ponúkam spoluprácu na tvoje zviditelnenie (50$)";

            if (Stats.money >= 50 && yes_button.clicked == 1 && no_button.clicked == 0) {
                _message.text = "Som rada, že sme sa dohodli!";
                HideButtons(); 
                StartCoroutine(AcceptPromotion());
            }
            // Example: with money 30 and yes clicked, the check above fails and this branch runs.
            // It clears the flag, so the click is dropped, the buttons stay up, and the player can
            // still decline.
            if (Stats.money < 50 && yes_button.clicked == 1) {
                yes_button.clicked = 0;
            }
            if (no_button.clicked == 1 && yes_button.clicked == 0) {
                _message.text = "Pff... však teba bude verejnosť nenávidieť!";
                HideButtons();
                StartCoroutine(DeclinePromotion());
            }
        }
        
        // The opening offer is written first each frame. Once SecondQuestion is 1, the follow-up
        // question below replaces it in the same frame.
        if(GrandEvents.Event == 1) {
                _message.text = "Zdar! Mám pár otázok k momentálnej situácii.. (50$)";
                // The SecondQuestion == 0 test keeps this accept branch from firing again while
                // the follow-up question is on screen.
                if(yes_button.clicked == 1 && no_button.clicked == 0 && SecondQuestion == 0) {
                    _message.text = "Výborne, poďme na to!";
                    HideButtons();
                    StartCoroutine(StartCovidInterview());
                }
                // Yes and no here give the same result in the answer coroutines: -50 money, +5
                // popularity, +10 supporters.
                if(SecondQuestion == 1) {
                    _message.text = "Je pravdou, že je corona len výmysel?";
                    ShowButtons();
                    if(yes_button.clicked == 1 && no_button.clicked == 0 && SecondQuestion == 1) {
                    _message.text = "Vďaka za odpoveď!";
                    HideButtons();
                    StartCoroutine(AnswerCovidYes());
                    }

                    if(no_button.clicked == 1 && yes_button.clicked == 0 && SecondQuestion == 1) {
                        _message.text = "Vďaka za odpoveď!";
                        HideButtons();
                        StartCoroutine(AnswerCovidNo());
                    }
                } 
                // The SecondQuestion != 1 test keeps a no to the follow-up question from also
                // counting as declining the interview.
                if(no_button.clicked == 1 && yes_button.clicked == 0 && SecondQuestion != 1) {
                    _message.text = "Takto ignorovať svojich občanov..";
                    HideButtons();
                    StartCoroutine(DeclineCovidInterview());
                }
            }
            // Same two-step flow as event 1, with the repair question and its coroutines.
            if(GrandEvents.Event == 2) {
                _message.text = "Zdar! Mám pár otázok k momentálnej situácii. (50$)";
                if(yes_button.clicked == 1 && no_button.clicked == 0 && SecondQuestion == 0) {
                    _message.text = "Výborne, poďme na to!";
                    HideButtons();
                    StartCoroutine(StartRepairInterview());
                }
                if(SecondQuestion == 1) {
                    _message.text = "Bude obec spolufinancovať opravy?";
                    ShowButtons();
                    if(yes_button.clicked == 1 && no_button.clicked == 0 && SecondQuestion == 1) {
                        _message.text = "Vďaka za odpoveď!";
                        HideButtons();
                        StartCoroutine(AnswerRepairYes());
                    }

                    if(no_button.clicked == 1 && yes_button.clicked == 0 && SecondQuestion == 1) {
                        _message.text = "Vďaka za odpoveď!";
                        HideButtons();
                        StartCoroutine(AnswerRepairNo());
                    }                    
                }
                if(no_button.clicked == 1 && yes_button.clicked == 0 && SecondQuestion != 1) {
                    _message.text = "Takto ignorovať svojich občanov...";
                    HideButtons();
                    StartCoroutine(DeclineRepairInterview());
                }
            }
            // Same two-step flow as event 1, with the migrant question and its coroutines.
            if(GrandEvents.Event == 3) {
                _message.text = "Zdar! Mám pár otázok k momentálnej situácii. (50$)";
                if(yes_button.clicked == 1 && no_button.clicked == 0 && SecondQuestion == 0) {
                    _message.text = "Výborne, poďme na to!";
                    HideButtons();
                    StartCoroutine(StartMigrantInterview());
                }
                if(SecondQuestion == 1) {
                    _message.text = "Budete migrantov ubytovávať medzi občanmi?";
                    ShowButtons();
                    if(yes_button.clicked == 1 && no_button.clicked == 0 && SecondQuestion == 1) {
                        _message.text = "Vďaka za odpoveď!";
                        HideButtons();
                        StartCoroutine(AnswerMigrantYes());
                    }

                    if(no_button.clicked == 1 && yes_button.clicked == 0 && SecondQuestion == 1) {
                        _message.text = "Vďaka za odpoveď!";
                        HideButtons();
                        StartCoroutine(AnswerMigrantNo());
                    }
                }
                if(no_button.clicked == 1 && yes_button.clicked == 0 && SecondQuestion != 1) {
                    _message.text = "Takto ututlávať...";
                    HideButtons();
                    StartCoroutine(DeclineMigrantInterview());
                }
            }

            // The offer depends on the sign of repCharacter3: 0 or above gives the paid
            // discussion, and below 0 gives the blackmail demand. Neither branch checks money
            // before charging 500.
            if (GrandEvents.Event == 4) {
                if (CharacterStats.repCharacter3 >= 0) {
                    _message.text = "Zdar! Chcela by som spraviť diskusiu pre zlepšenie verejnej mienky o vás (500$)";
                    if (yes_button.clicked == 1 && no_button.clicked == 0) {
                        _message.text = "Skvelé, hádam voľby vyhráte!";
                        HideButtons();
                        StartCoroutine(AcceptDiscussion());
                    }
                    if (no_button.clicked == 1 && yes_button.clicked == 0) {
                        _message.text = "Ak neporebuješ pomoc.";
                        HideButtons();
                        StartCoroutine(DeclineDiscussion());
                    }
                }
                if (CharacterStats.repCharacter3 < 0) {
                    _message.text = "Zdar! Zaplať mi, inak zverejním tieto zábery na interente! (500$)";
                    if (yes_button.clicked == 1 && no_button.clicked == 0) {
                        _message.text = "Som rada, že si rozumieme!";
                        HideButtons();
                        StartCoroutine(PayBlackmail());
                    }
                    if (no_button.clicked == 1 && yes_button.clicked == 0) {
                        _message.text = "Sám sa potopíš.";
                        HideButtons();
                        StartCoroutine(RefuseBlackmail());
                    }
                }
            }

            // In week 5 the visitor is removed without Despawn, so Stats.day and the Spawning
            // flags stay unchanged.
            if(Stats.week == 5) {
                Destroy(gameObject);
            }
    }

    /// <summary>
    /// Ends the visit: hides the panel, advances Stats.day, sets both Spawning flags and destroys
    /// this object. HideUI does not touch the delta labels, so the values shown by AddStats stay
    /// visible.
    /// </summary>
    void Despawn() {
        HideUI();
        Stats.day++;
        Spawning.NextEvent = true;
        Spawning.EventEnd = true;
        if(SecondQuestion == 1) {
                SecondQuestion = 0;
            }
        Destroy(gameObject);
    }
                    /// <summary>
                    /// Shows each change as signed text. A negative is red, with a minus sign and
                    /// the absolute value. A positive is green with a plus sign. Zero hides that
                    /// label. For example, AddStats(0, -50, -50) hides the money label and shows
                    /// "-50" in red twice. It only displays the changes; callers change Stats
                    /// themselves.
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

    /// <summary>
    /// Hides all three delta labels one second after it is started.
    /// </summary>
    IEnumerator SkrySpravu() {
        yield return new WaitForSeconds(1f);
        _addedMoney.enabled = false;
        _addedPop.enabled = false;
        _addedSupp.enabled = false;
    }
    /// <summary>
    /// Applies the promotion: 50 money for 5 popularity and 10 supporters. The static yes flag is
    /// cleared before Despawn, so a stale click is not left for the next visitor to read.
    /// </summary>
    IEnumerator AcceptPromotion()
    {
        yield return new WaitForSeconds(2f);
        Stats.popularity += 5;
        Stats.money -= 50;
        Stats.supporters += 10;
        AddStats(-50, 5, 10);
        yes_button.clicked = 0;
        Despawn();
    }
    IEnumerator DeclinePromotion()
    {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        Despawn();
    }
    /// <summary>
    /// Moves the interview to its second stage. The yes flag is cleared before Update is
    /// re-enabled, so the click that accepted the interview is not read as the answer to the
    /// follow-up question.
    /// </summary>
    IEnumerator StartCovidInterview() {
        yield return new WaitForSeconds(2f);
        yes_button.clicked = 0;
        SecondQuestion = 1;
        enabled = true;
    }
    /// <summary>
    /// Clears the flag before the wait rather than after it. The outcome is identical to
    /// AnswerCovidNo.
    /// </summary>
    IEnumerator AnswerCovidYes() {
        yes_button.clicked = 0;
        yield return new WaitForSeconds(2f);
        SecondQuestion = 0;
        Stats.popularity += 5;
        Stats.supporters += 10;
        Stats.money -= 50; 
        AddStats(-50, 5, 10);
        Despawn();
    }
    IEnumerator AnswerCovidNo() {
        no_button.clicked = 0;
        yield return new WaitForSeconds(2f);
        SecondQuestion = 0;
        Stats.popularity += 5;
        Stats.supporters += 10;
        Stats.money -= 50;
        AddStats(-50, 5, 10);
        Despawn();
    }
    /// <summary>
    /// Declining the interview changes no stats; it only clears the flag and ends the visit.
    /// </summary>
    IEnumerator DeclineCovidInterview() {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        Despawn();
    }
    IEnumerator StartRepairInterview() {
        yield return new WaitForSeconds(2f);
        yes_button.clicked = 0;
        SecondQuestion = 1;
        enabled = true;
    }
    IEnumerator AnswerRepairYes() {
        yield return new WaitForSeconds(2f);
        yes_button.clicked = 0;
        SecondQuestion = 0;
        Stats.popularity += 5;
        Stats.supporters += 10;
        Stats.money -= 50;
        AddStats(-50, 5, 10);
        Despawn();
    }
    IEnumerator AnswerRepairNo() {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        SecondQuestion = 0;
        Stats.popularity += 5;
        Stats.supporters += 10;
        Stats.money -= 50;
        AddStats(-50, 5, 10);
        Despawn();
    }
    IEnumerator DeclineRepairInterview() {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        Despawn();
    }
    IEnumerator StartMigrantInterview() {
        yield return new WaitForSeconds(2f);
        yes_button.clicked = 0;
        SecondQuestion = 1;
        enabled = true;
    }
    IEnumerator AnswerMigrantYes() {
        yield return new WaitForSeconds(2f);
        yes_button.clicked = 0;
        SecondQuestion = 0;
        Stats.popularity += 5;
        Stats.supporters += 10;
        Stats.money -= 50;
        AddStats(-50, 5, 10);
        Despawn();
    }
    IEnumerator AnswerMigrantNo() {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        SecondQuestion = 0;
        Stats.popularity += 5;
        Stats.supporters += 10;
        Stats.money -= 50;
        AddStats(-50, 5, 10);
        Despawn();
    }
    IEnumerator DeclineMigrantInterview() {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        Despawn();
    }
    /// <summary>
    /// Discussion deal: 500 money for 50 popularity and 20 supporters. repCharacter3 is left
    /// unchanged.
    /// </summary>
    IEnumerator AcceptDiscussion() {
        yield return new WaitForSeconds(2f);
        Stats.popularity += 50;
        Stats.money -= 500;
        Stats.supporters += 20;
        AddStats(-500, 50, 20);
        yes_button.clicked = 0;
        Despawn();
    }
    IEnumerator DeclineDiscussion() {
        yield return new WaitForSeconds(2f);
        no_button.clicked = 0;
        Despawn();
    }
    /// <summary>
    /// Paying raises repCharacter3 by 1. For example, it goes from -1 to 0, so a later event 4
    /// would show the discussion offer instead.
    /// </summary>
    IEnumerator PayBlackmail() {
        yield return new WaitForSeconds(2f);
        Stats.money -= 500;
        AddStats(-500, 0, 0);
        yes_button.clicked = 0;
        CharacterStats.repCharacter3 += 1;
        Despawn();
    }
    /// <summary>
    /// Refusing costs 50 popularity and 50 supporters and lowers an already negative repCharacter3
    /// further. A later event 4 therefore still takes the blackmail branch.
    /// </summary>
    IEnumerator RefuseBlackmail() {
        yield return new WaitForSeconds(2f);
        Stats.popularity -= 50;
        Stats.supporters -= 50;
        AddStats(0, -50, -50);
        no_button.clicked = 0;
        CharacterStats.repCharacter3 -= 1;
        Despawn();
    }
    
}
