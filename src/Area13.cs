/*
 * End point of the route: it only collects the players handed to it.
 */
using UnityEngine;

public class Area13 : MonoBehaviour
{
    private System.Collections.Generic.List<MapPlayer> mapPlayerPositon = new System.Collections.Generic.List<MapPlayer>();

    public void AddPlayer(MapPlayer mapPlayer)
    {
        mapPlayerPositon.Add(mapPlayer);
    }

}
