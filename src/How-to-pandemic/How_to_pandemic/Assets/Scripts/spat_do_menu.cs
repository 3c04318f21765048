using UnityEngine;
using UnityEngine.SceneManagement;
public class spat_do_menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
            public void Change_scene()
    {
		// Loads by name, so a scene called "Menu" must be in the build. Stats are not reset here;
		// PlayGame does that.
		SceneManager.LoadScene("Menu");
    }
}
