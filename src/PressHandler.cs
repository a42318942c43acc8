using System; // Required when using Event data.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class PressHandler : MonoBehaviour, IPointerDownHandler {
    // Event delegates triggered on click.
    [Serializable]
    public class ButtonPressEvent : UnityEvent { };
    public ButtonPressEvent OnPress = new ButtonPressEvent();

    //Trigger methods into which any events associated with the click event are invoked.
    // Interface Implementations
    public void OnPointerDown(PointerEventData eventData) {
        OnPress.Invoke();
    }
}
