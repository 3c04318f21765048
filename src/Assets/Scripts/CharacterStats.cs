/*
 * Holds static reputation counters, one per character, starting at zero; the character scripts add
 * one for each yes answer and subtract one for each no.
 */
using UnityEngine;

public class CharacterStats : MonoBehaviour
{
    public static int repCharacter1;
    public static int repCharacter2;
    public static int repCharacter3;
    public static int repCharacter4;
    public static int repCharacter5;
    public static int repCharacter6;
    public static int repCharacter7;
    public static int repCharacter8;
    public static int repCharacter9;
    public static int repCharacter10;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
