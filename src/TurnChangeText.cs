/*
 * Shows flip-in banners and fires a delayed callback. ShowMessage and ShowMessage2 each turn a
 * panel up from edge-on, hold it, turn it back and hide it. SetUp makes Delay run one second
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;

public class TurnChangeText : MonoBehaviour
{
    [SerializeField]
    GameObject panel;

    [SerializeField]
    GameObject panel2;

    [SerializeField]
    Text messageText;

    [SerializeField]
    Text messageText2;

    public UnityAction Delay;

    public void SetUp()
    {
        // Invoke finds the method by its name string, which must stay equal to DelayMethod.
        Invoke("DelayMethod", 1f);
    }

    public async UniTask ShowMessage(string message)
    {
        // At 90 degrees about X the panel is edge-on. It takes 0.5 s to face forward, holds 300 ms
        // and takes 0.5 s to turn back, about 1.3 s in all before it hides.
        panel.transform.rotation = Quaternion.Euler(90f,0,0);
        panel.SetActive(true);
        messageText.text = message;

        await panel.transform.DORotate(Vector3.zero, 0.5f).SetEase(Ease.Linear).AsyncWaitForCompletion();
        await UniTask.Delay(300);
        await panel.transform.DORotate(new Vector3(90f,0,0), 0.5f).SetEase(Ease.Linear).AsyncWaitForCompletion();

        panel.SetActive(false);
    }

    public async UniTask ShowMessage2(string message)
    {
        // Also activates this object, which stays active after the panel hides until PanelFalse is
        // called.
        gameObject.SetActive(true);
        panel2.transform.rotation = Quaternion.Euler(90f,0,0);
        panel2.SetActive(true);
        messageText2.text = message;

        await panel2.transform.DORotate(Vector3.zero, 0.5f).SetEase(Ease.Linear).AsyncWaitForCompletion();
        await UniTask.Delay(300);
        await panel2.transform.DORotate(new Vector3(90f,0,0), 0.5f).SetEase(Ease.Linear).AsyncWaitForCompletion();

        panel2.SetActive(false);
    }

    public void PanelFalse()
    {
        gameObject.SetActive(false);
    }

    private void DelayMethod()
    {
        Delay?.Invoke();
    }
}
