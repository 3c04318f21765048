/*
 * Opens the assigned canvas when this object is left-clicked and the pointer is not over a UI
 * element.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Computer : MonoBehaviour
{

    public GameObject _canvasObject;
    private bool _mouseDown;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject() && _mouseDown)
        {
            Debug.Log("click");
            _canvasObject.SetActive(true);
        }
        // Cleared every frame, so a press flagged by OnMouseDown is checked at most once.
        _mouseDown = false;
    }

    private void OnMouseDown()
    {

        Debug.Log("click");
        _mouseDown = true;
    }

}
