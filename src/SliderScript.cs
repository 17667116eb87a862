/*
 * Shows a color preview object only while its slider is being dragged, and on every drag event
 * copies the shared MainColoringScript.colorToUse into the preview image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderScript : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler{
	public GameObject sliderBoundColorGameObject;
	public Image sliderBoundColorPreviewDisplay;

	public void OnBeginDrag(PointerEventData eventData)
	{
		sliderBoundColorGameObject.SetActive (true);

	}

	public void OnDrag(PointerEventData eventData)
	{
		sliderBoundColorPreviewDisplay.color = MainColoringScript.colorToUse;

	}

	public void OnEndDrag(PointerEventData eventData)
	{
		sliderBoundColorGameObject.SetActive (false);
	}
}
