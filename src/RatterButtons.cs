/*
 * Sends a click to RaterExample.RWin, using this GameObject's name as the button id.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using MIVEFEN.Rater.Example;

public class RatterButtons : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        RaterExample.instance.RWin(name);
    }
}
