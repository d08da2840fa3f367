using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

 
public class InputNavigator : MonoBehaviour
{
    private EventSystem system;
    
	private void Start()
    {
        system = EventSystem.current;
    }

 
    private void Update()
    {
        // Expects a selected object that has a Selectable. Tab moves down, and wraps to
        // firstSelectedGameObject when nothing is below.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
           Selectable next = system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();
         
            if (next != null)
            {
              
                InputField inputfield = next.GetComponent<InputField>();
                // Clicking an input field also places its text caret.
                if (inputfield != null) inputfield.OnPointerClick(new PointerEventData(system));  //if it's an input field, also set the text caret
                
                system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
            }
            else system.SetSelectedGameObject(system.firstSelectedGameObject, new BaseEventData(system));
          }
    }
}
