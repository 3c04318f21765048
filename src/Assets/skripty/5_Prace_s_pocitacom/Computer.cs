using UnityEngine;
using UnityEngine.EventSystems;
public class Computer : MonoBehaviour
{

    public GameObject _canvasObject;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            Debug.Log("click");
            _canvasObject.SetActive(true);
        }
    }

    private void OnMouseDown()
    {

        Debug.Log("click");
        _canvasObject.SetActive(true);
    }

}
