/*
 * Stores one enemy type's stats as a ScriptableObject asset, which CreateAssetMenu lets you create
 * from Unity's Assets menu. Every field is serialized for Inspector editing and exposed through a
 * get-only property.
 */
using UnityEngine;

/// <summary>
/// 敵のデータ
/// </summary>
[CreateAssetMenu]
public class EnemyBase : ScriptableObject
{   
    //敵の名前
    [SerializeField]
    private string enemyName; 
    //敵の番号
    [SerializeField]
    private int number; 
    //敵の最大HP
    [SerializeField]
    private int hp; 
    //敵の攻撃力
    [SerializeField]
    private int attackPower;
    //敵の回復力
    [SerializeField]
    private int healPower; 
    //敵の耐性属性
    [SerializeField]
    private int element; 
    //敵の攻撃属性
    [SerializeField]
    private int attackElement; 
    //獲得経験値
    [SerializeField]
    private int keikenchi;
    //獲得ゴールド
    [SerializeField]
    private int gold; 
    //アクションの種類
    [SerializeField]
    private int actionType;

    /// <summary>
    /// The properties have no setters, so code can read these values but cannot change them through
    /// this class.
    /// </summary>
    public string EnemyName { get { return enemyName; } }
    public int Hp { get { return hp; } }
    public int AttackPower { get { return attackPower; } }
    public int HealPower { get { return healPower; } }
    public int Element { get { return element; } }
    public int AttackElement { get { return attackElement; } }
    public int Keikenchi { get { return keikenchi; } }
    public int ActionType { get { return actionType; } }
    public int Gold { get { return gold; } }
    public int Number { get { return number; } }
}
