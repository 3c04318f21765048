/*
 * Closes the weekly recap, tells Spawning to spawn the next event while week ≤ 4, plays a sound
 * and grants 100 money.
 */
using UnityEngine;

public class NextWeek : MonoBehaviour
{

public GameObject UIcanvas;
public AudioSource audioSource;
public float volume = 0.2f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void _nextWeek()
    {
        if (Stats.week <= 4){
            
            Spawning.EventEnd = true;
        }
        UIcanvas.SetActive(false);
        audioSource.PlayOneShot(audioSource.clip, volume);
        Stats.money +=100;
    }
}
