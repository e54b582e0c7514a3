/*
 * Relays a button click to OnTurnEnd listeners; with none subscribed, nothing happens.
 */
using UnityEngine;
using UnityEngine.Events;

public class TurnEnd : MonoBehaviour
{
    public UnityAction OnTurnEnd;

    public void OnClick()
    {
        OnTurnEnd?.Invoke();
    }
}
