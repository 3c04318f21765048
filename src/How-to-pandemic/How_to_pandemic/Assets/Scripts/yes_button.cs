using UnityEngine;

public class yes_button : MonoBehaviour
{
    /// <summary>
    /// Static, so a click outlives scene loads; nothing here resets it to 0.
    /// </summary>
    public static int clicked;
    void Start()
    {

    }

// Update is called once per frame
    void Update()
    {

    }
    public void Click()
    {
        clicked = 1;

    }
}
