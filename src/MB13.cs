/*
 * On click it records position 13 and sets Load.CardMode to 100. It moves the player through
 * Area12 or Area11, then always loads the Battle scene. ButtonMove and DOKILL start and stop its
 * pulse.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MB13 : MonoBehaviour
{
    [SerializeField]
    private Area11 area11;

    [SerializeField]
    private Area12 area12;

    public Area11 Area11
    {
        get { return area11; }
    }

    public Area12 Area12
    {
        get { return area12; }
    }

    public void OnClick()
    {
        Load.MapPlayerPosition = 13;
        Load.CardMode = 100;
        
        // When MB13Counter is not 1 and MB12Counter is not 0, no move happens before Battle loads.
        if (Load.MB13Counter == 1)
        {
            Area12.MovePositon13();
            Load.MB13Counter = 0;
        }
        else if (Load.MB12Counter == 0)
        {
            Area11.MovePositon13();
        }
        SceneManager.LoadScene("Battle");
    }

    public void ButtonMove()
    {
            transform.DOScale(0.1f, 1f).SetRelative(true).SetEase(Ease.OutQuart).SetLoops(-1);
    }

    public void DOKILL()
    {
        transform.DOKill();
    }

}
