/*
 * On a press, sets LevelPlayer.instance.IsStart and stops this Image from taking raycasts, so
 * later presses pass through it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


  public class InputLStart: MonoBehaviour, IPointerDownHandler
    {
    public void OnPointerDown(PointerEventData eventData)
    {
        LevelPlayer.instance.IsStart = true;
      
        gameObject.GetComponent<Image>().raycastTarget = false;
    }
}
