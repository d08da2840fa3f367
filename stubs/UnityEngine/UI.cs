// Stand-in for Unity's UI event system (UnityEngine.EventSystems) and its selectables (UnityEngine.UI):
// selection and focus only, nothing drawn.
using System.Linq;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; private set; }
		public GameObject firstSelectedGameObject;
		public GameObject currentSelectedGameObject { get; private set; }

		void OnEnable()
		{
			current = this;
			if (currentSelectedGameObject == null)
				currentSelectedGameObject = firstSelectedGameObject;
		}

		void OnDisable()
		{
			if (current == this)
				current = null;
		}

		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			currentSelectedGameObject = selected;
		}
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Selectable : MonoBehaviour
	{
		/// <summary>The nearest selectable of an active object below this one, else null.</summary>
		public Selectable FindSelectableOnDown()
		{
			Vector3 here = transform.position;
			// Picks the nearest selectable anywhere lower, by straight distance, unlike Unity,
			// which follows the navigation settings and scores candidates by direction.
			return Object.FindObjectsOfType<Selectable>()
				.Where(s => s.transform.position.y < here.y)
				.OrderBy(s => Vector3.Distance(s.transform.position, here))
				.FirstOrDefault();
		}
	}

	public class InputField : Selectable
	{
		public bool isFocused { get; private set; }

		public void OnPointerClick(PointerEventData eventData)
		{
			isFocused = true;
		}
	}
}
