/*
 * Pairs a button caption with the UnityAction that runs when the button is pressed.
 */
using UnityEngine.Events;

public class ButtonForMessager
{
    public string title;
    public UnityAction action;
}
