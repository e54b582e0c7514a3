/*
 * Offers one paid reroll of the three card choices. Start sets the price: 0 when Load.Cloth is 13,
 * 50 on floor 1, otherwise 100. Number must be called first with the card set, so OnClick can
 * clear the three areas, request cards with that same value, charge the gold and hide the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadButton : MonoBehaviour
{
    int a;
    [SerializeField]
    CArea cArea1;
    [SerializeField]
    CArea cArea2;
    [SerializeField]
    CArea cArea3;
    [SerializeField]
    GoldText goldText;
    [SerializeField]
    Text text;

    int price;

    void Start()
    {
        if(Load.Cloth == 13)
        {
            price = 0;
        }
        else if(Load.Floor == 1)
        {
            price = 50;
        }
        else
        {
            price = 100;
        }
        text.text =  price.ToString()+"G";
    }

    public void OnClick()
    {
        if (Load.Gold >= price)
        {
            gameObject.SetActive(false);
            cArea1.Reload();
            cArea2.Reload();
            cArea3.Reload();
            CardFactory.GetInstance().SendToCArea(a);
            Load.Gold -= price;
            goldText.SetUp();
        }

    }
    public void Number(int number)
    {
        a = number;
    }



}
