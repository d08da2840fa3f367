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
        // Expects a selected object, if any, to have a Selectable. Tab moves down, and goes to
        // firstSelectedGameObject when nothing is below or nothing is selected.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
           Selectable next = system.currentSelectedGameObject == null ? null : system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();
         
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
