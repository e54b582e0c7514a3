/*
 * Queues MapPlayer objects through AddPlayer and moves the oldest under Area10. SetUp starts the
 * MB10 button's looping tween and hides the panel. MovePositon10 shows the panel and stops the
 * tween.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area7 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private Area10 area10;

    [SerializeField]
    private MB10 mb10;

    public Area10 Area10
    {
        get { return area10; }
    }

    public void SetUp()
    {
        mb10.ButtonMove();
        panel1.SetActive(false);
    }

    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// Reparenting with false keeps local transform values under Area10. An empty list throws
    /// before any state changes.
    /// </summary>
    public MapPlayer MovePositon10()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area10.transform, false);
        panel1.SetActive(true);
        Area10.AddPlayer(mapPlayer);
        mb10.transform.DOKill();
        return mapPlayer;
    }
}
