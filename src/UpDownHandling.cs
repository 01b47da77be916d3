/*
 * Forwards UI press and release to Player as messages built from this object's name, so an object
 * named "Left" sends "LeftDown" and "LeftUp".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UpDownHandling : MonoBehaviour, IPointerDownHandler, IPointerUpHandler 
{

	public GameObject Player;

	public void OnPointerUp (PointerEventData data)
	{
		Player.SendMessage (name + "Up");
	}

	public void OnPointerDown (PointerEventData data)
	{
		Player.SendMessage (name + "Down");
	}
}
