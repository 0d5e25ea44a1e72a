/*
 * Relays select and deselect events to callbacks assigned from code; an unassigned callback makes
 * the event do nothing.
 */
using UnityEngine;

public class UIInputSelectAction : MonoBehaviour
{
    public System.Action onSelectAction;
    public System.Action onDeSelectAction;
    void Start()
    {
    }

    void Update()
    {

    }

    public void OnSelectEvent()
    {
        if (onSelectAction != null)
        {
            onSelectAction();
        }
    }
    public void OnDeselectEvent()
    {
        if (onDeSelectAction != null)
        {
            onDeSelectAction();
        }
    }
}
