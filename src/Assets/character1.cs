/*
 * Runs a single threatening encounter. After a one-second delay it shows the threat and the yes/no
 * buttons, then polls the static click flags every frame. Accepting loads the Game_Over scene and
 * refusing just closes the encounter. Both paths disable the script, wait two seconds, clear their
 * click flag and finish through Despawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class character1 : MonoBehaviour
{
   // Premenná pre pripojené tlačidlá a správu
   public GameObject _yesButton;
   public GameObject _noButton;
   public Text _message;

   // Funkcia, pri štarte aktivuje vzhľad
   void Start()
    {
        StartCoroutine(StartWait());

        // Notifies a PCManager in the scene if one exists; without one the encounter still runs.
        PCManager pcManager = FindObjectOfType<PCManager>();
        if(pcManager != null)
        {
            pcManager.enteredPostava1();
        }

}

// Funkcia skryje a zobrazí tlačidlá
IEnumerator StartWait()
{
      _yesButton.SetActive(false); _noButton.SetActive(false); _message.enabled = false;
      yield return new WaitForSeconds(1.0f);
      _message.enabled = true;
      _message.text = "Zdravím protivník! Odstúp od volieb, inak na teba pošlem chlapov!";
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
    // Disabling the component stops Update, so the branch that started an outcome coroutine cannot
    // start it again on later frames.
    enabled = false;
}

void Update()
{
    if (yes_button.clicked == 1 && no_button.clicked == 0)
    {
        _message.text = "Ja som vedel, že sa dohodneme!"; StartCoroutine(AcceptThreat());
    }

    if (no_button.clicked == 1 && yes_button.clicked == 0)
    {
        _message.text = "Ako chceš! Vyjde ťa to draho!"; StartCoroutine(RejectThreat());
    }
    // In week 5 the character is removed without Despawn, so Stats.day and the Spawning flags are
    // left unchanged.
    if (Stats.week == 5)
    {
        Destroy(gameObject);
    }
}
IEnumerator AcceptThreat()
{
    HideButtons();
    yield return new WaitForSeconds(2.0f);
    yes_button.clicked = 0;
    SceneManager.LoadScene("Game_Over");
    Despawn();
}

IEnumerator RejectThreat()
{
    HideButtons();
        yield return new WaitForSeconds(2.0f);
    no_button.clicked = 0;
    Despawn();
    }

void Despawn()
{
    HideUI();
    Stats.day++;
    Spawning.NextEvent = true;      
    Spawning.EventEnd = true;
    Destroy(gameObject);
}

}
