/*
 * Shows one clothing item from the cloBase array and applies it to the player on click. SetUp
 * shows a priced item and SetUp2 a free exchange; both record the index and price that OnClick
 * reads, so one of them must run before a click. OnClick charges gold, stores the item in
 * Load.Cloth, sets Load.PlayerElement, clears Doku or Mahi for some items, then loads the Map
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClothArea : MonoBehaviour
{
    [SerializeField]
    Image gazou;
    [SerializeField]
    Text cloName;
    [SerializeField]
    GameObject frame;
    [SerializeField]
    Text effect;
    [SerializeField]
    Text price;
    [SerializeField]
    ClothBase[] cloBase;

    int cnumber;
    int cprice;

    public void SetUp(int number)
    {
        gazou.sprite = cloBase[number].CloImage;
        cloName.text = cloBase[number].CloName;
        effect.text = cloBase[number].Effect;
        cprice = cloBase[number].price;
        // In mode 2 the price goes up by half using integer math, multiplying first: 150 becomes
        // 225, and 75 becomes 112 because 225/2 rounds down.
        if(Load.ModeNumber == 2)
        {
            cprice *= 3;
            cprice /= 2;
        }
        price.text = cprice.ToString()+"G";
        cnumber = number;
    }
    public void SetUp2(int number)
    {
        gazou.sprite = cloBase[number].CloImage;
        cloName.text = cloBase[number].CloName;
        effect.text = cloBase[number].Effect;
        price.text = "交換する";
        cprice = 0;
        cnumber = number;
    }
    /// <summary>
    /// A click with too little gold does nothing. A zero price from SetUp2 passes whenever Gold is
    /// not negative and plays no purchase sound.
    /// </summary>
    public void OnClick()
    {
        if (Load.Gold >= cprice)
        {
            //交換できる
            if(cprice>0)
            {
                AudioManager.GetInstance().PlaySound(1);
            }
            Load.Gold -= cprice;
            Load.Cloth = cnumber;
            // Indices 1 to 4 and 14 set an element, and every other index resets it to 0.
            if(cnumber == 1)
            {
                Load.PlayerElement = 1;
            }
            else if(cnumber == 2)
            {
                Load.PlayerElement = 2;
            }
            else if(cnumber == 3)
            {
                Load.PlayerElement = 3;
            }
            else if(cnumber == 4 || cnumber == 14)
            {
                Load.PlayerElement = 4;
            }
            else
            {
                Load.PlayerElement = 0;
            }
            if(Load.Cloth == 11 || Load.Cloth == 21 || Load.Cloth == 33)
            {
                Load.Doku = 0;
                Load.Mahi = 0;
            }
            else if(Load.Cloth == 5 || Load.Cloth == 26)
            {
                Load.Mahi = 0;
            }//毒ゴキネキ、覇気つよつよお姉さんに対応
            Load.Phase = 1;
            SceneManager.LoadScene("Map");;
        }
    }
    public void PointerEnter()
    {
        frame.SetActive(true);
    }
    public void PointerExit()
    {
        frame.SetActive(false);
    }
}
