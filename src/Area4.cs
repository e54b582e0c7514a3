/*
 * Queues MapPlayer objects through AddPlayer and hands the oldest to Area8. SetUp starts the MB8
 * button's looping tween and hides the panel. MovePositon8 shows the panel again and stops that
 * tween.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Area4 : MonoBehaviour
{
    [SerializeField]
    private GameObject panel1;

    [SerializeField]
    private Area8 area8;

    [SerializeField]
    private MB8 mb8;

    public Area8 Area8
    {
        get { return area8; }
    }

    public void SetUp()
    {
        mb8.ButtonMove();
        panel1.SetActive(false);
    }
    List<MapPlayer> mapPlayerPositon = new List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

    /// <summary>
    /// If no player has been added, the index-0 read throws before the list, the hierarchy or the
    /// panel change.
    /// </summary>
    public MapPlayer MovePositon8()
    {
        //ポジションを指定
        MapPlayer mapPlayer = mapPlayerPositon[0];
        //リストから削除
        mapPlayerPositon.RemoveAt(0);
        //ヒエラルキー上で移動
        mapPlayer.transform.SetParent(Area8.transform, false);
        panel1.SetActive(true);
        Area8.AddPlayer(mapPlayer);
        mb8.transform.DOKill();
        return mapPlayer;
    }
}
