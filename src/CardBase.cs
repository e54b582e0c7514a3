/*
 * A ScriptableObject asset that holds one card's fixed data, filled in through the Inspector. Each
 * of the 26 serialized fields has a read-only property of matching name. Code elsewhere can read a
 * card's stats, art and price, but these getters offer no way to change the asset at run time.
 */
using UnityEngine;

/// <summary>
/// CreateAssetMenu adds an entry to the Assets Create menu, so each card is its own asset file
/// rather than an object built in code.
/// </summary>
[CreateAssetMenu]
public class CardBase : ScriptableObject
{
    /// <summary>
    /// The fields are private but serialized, so Unity saves them and shows them in the Inspector,
    /// while other scripts reach them only through the getters below.
    /// </summary>
    [SerializeField]
    string cardName;
    [SerializeField]
    string alhText;
    [SerializeField]
    int number;
    /// <summary>
    /// TextArea makes the Inspector show a multi-line box for the effect text.
    /// </summary>
    [SerializeField]
    [TextArea]
    string cardEffect;
    [SerializeField]
    Sprite alfFrame;
    [SerializeField]
    Sprite cardFrame;
    [SerializeField]
    Sprite gazou;
    [SerializeField]
    Sprite gazouFrame;
    [SerializeField]
    int style;
    [SerializeField]
    int element; //属性
    [SerializeField]
    int type;
    [SerializeField]
    int power;
    [SerializeField]
    int kaisu;
    [SerializeField]
    int drawPower;
    [SerializeField]
    int ougiPower;
    [SerializeField]
    int healPower;
    [SerializeField]
    int shieldPower;
    [SerializeField]
    int curse;
    [SerializeField]
    int nonCurse;
    [SerializeField]
    int ninpou;
    [SerializeField]
    int cure;
    [SerializeField]
    int final;
    [SerializeField]
    int ex;
    [SerializeField]
    int upGrade;
    [SerializeField]
    int price;
    [SerializeField]
    int alfNumber;

    /// <summary>
    /// Each getter returns its backing field unchanged; with no setters, changing a card means
    /// editing its asset.
    /// </summary>
    public string CardName
    {
        get
        {
            return cardName;
        }
    }
    public int Number
    {
        get
        {
            return number;
        }
    }
    public string CardEffect
    {
        get
        {
            return cardEffect;
        }
    }
    public Sprite AlfFrame
    {
        get
        {
            return alfFrame;
        }
    }
    public Sprite CardFrame
    {
        get
        {
            return cardFrame;
        }
    }
    public Sprite Gazou
    {
        get
        {
            return gazou;
        }
    }
    public Sprite GazouFrame
    {
        get
        {
            return gazouFrame;
        }
    }
    public int AlfNumber
    {
        get
        {
            return alfNumber;
        }
    }
    public string AlhText
    {
        get
        {
            return alhText;
        }
    }
    /// <summary>
    /// Price is returned exactly as stored, with no mode or floor adjustment applied in this class.
    /// </summary>
    public int Price
    {
        get
        {
            return price;
        }
    }
    /// <summary>
    /// UpGrade is a plain stored int, and nothing in this class ties it to Number or to any other
    /// field.
    /// </summary>
    public int UpGrade
    {
        get
        {
            return upGrade;
        }
    }
    public int Style
    {
        get
        {
            return style;
        }
    }
    public int Type
    {
        get
        {
            return type;
        }
    }
    public int Power
    {
        get
        {
            return power;
        }
    }
    public int DrawPower
    {
        get
        {
            return drawPower;
        }
    }
    public int Kaisu
    {
        get
        {
            return kaisu;
        }
    }
    public int Element
    {
        get
        {
            return element;
        }
    }
    public int Curse
    {
        get
        {
            return curse;
        }
    }
    public int OugiPower
    {
        get
        {
            return ougiPower;
        }
    }
    public int HealPower
    {
        get
        {
            return healPower;
        }
    }
    public int NonCurse
    {
        get
        {
            return nonCurse;
        }
    }
    public int ShieldPower
    {
        get
        {
            return shieldPower;
        }
    }
    public int Ninpou
    {
        get
        {
            return ninpou;
        }
    }
    public int Cure
    {
        get
        {
            return cure;
        }
    }
    public int Final
    {
        get
        {
            return final;
        }
    }
    public int Ex
    {
        get
        {
            return ex;
        }
    }
}
