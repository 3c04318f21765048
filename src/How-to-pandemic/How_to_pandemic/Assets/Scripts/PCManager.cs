/*
 * Drives an in-game PC panel that lists the characters the player has met. Each enteredPostavaN
 * call counts one meeting with a character and raises the alert. OpenPc then clears the alert and
 * reveals the button of every character counted at least once. The counters are per-instance
 * fields, and the buttons are only ever enabled here, so a button stays visible once it is shown.
 * The Halusky panel is shown and hidden separately.
 */
using UnityEngine;

public class PCManager : MonoBehaviour
{
    public GameObject PcPanel;

    public GameObject Alert;

    public GameObject Postava1Panel;
    public GameObject Postava2Panel;
    public GameObject Postava3Panel;
    public GameObject Postava4Panel;
    public GameObject Postava5Panel;
    public GameObject Postava6Panel;
    public GameObject Postava7Panel;
    public GameObject Postava8Panel;
    public GameObject Postava9Panel;
    public GameObject Postava10Panel;

    /// <summary>
    /// Meeting counters for characters 1 to 10. Only whether a counter is at least 1 matters here.
    /// </summary>
    public int pocetPos1 = 0;
    public int pocetPos2 = 0;
    public int pocetPos3 = 0;
    public int pocetPos4 = 0;
    public int pocetPos5 = 0;
    public int pocetPos6 = 0;
    public int pocetPos7 = 0;
    public int pocetPos8 = 0;
    public int pocetPos9 = 0;
    public int pocetPos10 = 0;

    public GameObject postava1But;
    public GameObject postava2But;
    public GameObject postava3But;
    public GameObject postava4But;
    public GameObject postava5But;
    public GameObject postava6But;
    public GameObject postava7But;
    public GameObject postava8But;
    public GameObject postava9But;
    public GameObject postava10But;

    public GameObject HaluskyPanel;
    


    public void OpenPc()
    {
        PcPanel.SetActive(true);
        // Opening the PC counts as seeing the alert, so the alert is hidden until the next
        // meeting.
        Alert.SetActive(false);
        // For example, if only pocetPos3 is 2 and the rest are 0, the third button is the only one
        // enabled.
        if (pocetPos1 >= 1)
        {
            postava1But.SetActive(true);
        }
        if (pocetPos2 >= 1)
        {
            postava2But.SetActive(true);
        }
        if (pocetPos3 >= 1)
        {
            postava3But.SetActive(true);
        }
        if (pocetPos4 >= 1)
        {
            postava4But.SetActive(true);
        }
        if (pocetPos5 >= 1)
        {
            postava5But.SetActive(true);
        }
        if (pocetPos6 >= 1)
        {
            postava6But.SetActive(true);
        }
        if (pocetPos7 >= 1)
        {
            postava7But.SetActive(true);
        }
        if (pocetPos8 >= 1)
        {
            postava8But.SetActive(true);
        }
        if (pocetPos9 >= 1)
        {
            postava9But.SetActive(true);
        }
        if (pocetPos10 >= 1)
        {
            postava10But.SetActive(true);
        }
    }

    public void ClosePC()
    {
        PcPanel.SetActive(false);

    }

    /// <summary>
    /// Raises the alert and counts the meeting. The button appears only at the next OpenPc.
    /// </summary>
    public void enteredPostava1()
    {
        Alert.SetActive(true);
        pocetPos1 = pocetPos1 + 1;
    }
    public void enteredPostava2()
    {
        Alert.SetActive(true);
        pocetPos2 = pocetPos2 + 1;
    }
    public void enteredPostava3()
    {
        Alert.SetActive(true);
        pocetPos3 += 1;
    }
    public void enteredPostava4()
    {
        Alert.SetActive(true);
        pocetPos4 += 1;
    }
    public void enteredPostava5()
    {
        Alert.SetActive(true);
        pocetPos5 += 1;
    }
    public void enteredPostava6()
    {
        Alert.SetActive(true);
        pocetPos6 += 1;
    }
    public void enteredPostava7()
    {
        Alert.SetActive(true);
        pocetPos7 += 1;
    }
    public void enteredPostava8()
    {
        Alert.SetActive(true);
        pocetPos8 += 1;
    }
    public void enteredPostava9()
    {
        Alert.SetActive(true);
        pocetPos9 += 1;
    }
    public void enteredPostava10()
    {
        Alert.SetActive(true);
        pocetPos10 += 1;
    }

    public void OpenHalusky()
    {
        HaluskyPanel.SetActive(true);
    }
    public void CloseHalusky()
    {
        HaluskyPanel.SetActive(false);
    }
}
