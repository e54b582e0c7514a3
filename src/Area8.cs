/*
 * Queues MapPlayer objects through AddPlayer and moves the oldest under Area11. SetUp starts the
 * MB11 button's looping tween and hides the panel. MovePositon11 shows the panel and stops the
 * tween.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area8 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private Area11 area11;

    [SerializeField]
    private MB11 mb11;

    public Area11 Area11
    {
        get { return area11; }
    }

    public void SetUp()
    {
        mb11.ButtonMove();

        panel1.SetActive(false);
    }
    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// Reparenting with false keeps local transform values under Area11. An empty list throws
    /// before any state changes.
    /// </summary>
    public MapPlayer MovePositon11()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area11.transform, false);
        panel1.SetActive(true);
        Area11.AddPlayer(mapPlayer);
        mb11.transform.DOKill();
        return mapPlayer;
    }
}
