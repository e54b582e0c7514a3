/*
 * When the title scene starts, resets the run state held in Load to new-game values, has Star and
 * VolumeManager read saved prefs, starts the title music and empties the map deck.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour
{
    [SerializeField] Star star;
    [SerializeField] VolumeManager volumeManager;
    void Start()
    {
        // Load's members are static and keep their values between scenes, so every return to the
        // title starts the next run from these values.
        Load.Gold = 100;
        Load.UpgPrice = 100;
        Load.PickUpPrice = 100;
        Load.ReloadPrice = 100;
        Load.DeckCount = 0;
        Load.Cloth = 0;
        Load.PlayerElement = 0; 
        Load.MapPlayerPosition = 0;
        Load.MaxHP = 100;
        Load.HP = 100;
        Load.Level = 1;
        Load.Keikentci = 0;
        Load.Doku = 0;
        Load.Mahi = 0;
        Load.Hangeki = 0;
        Load.Floor = 1;
        Load.Phase = 0;
        Load.Scene = 0;
        Load.CardMode = 0;
        Load.MB5Counter = 0;
        Load.MB6Counter = 0;
        Load.MB8Counter = 0;
        Load.MB9Counter = 0;
        Load.MB10Counter = 0;
        Load.MB11Counter = 0;
        Load.MB12Counter = 0;
        Load.MB13Counter = 0;
        Load.MB1Number = 0;
        Load.MB2Number = 0;
        Load.MB3Number = 0;
        Load.MB4Number = 0;
        Load.MB5Number = 0;
        Load.MB6Number = 0;
        Load.MB7Number = 0;
        Load.MB8Number = 0;
        Load.MB9Number = 0;
        Load.MB10Number = 0;
        Load.MB11Number = 0;
        Load.MB12Number = 0;

        star.SetUp();
        // Volume setup runs before PlayBGM, so the title music starts at the restored slider
        // volumes.
        volumeManager.SetUp();

        
        AudioManager.GetInstance().PlayBGM(0);
        MapDeck.GetInstance().ClearDeck();
    }

}
