/*
 * Builds the map scene from the static Load state. Start picks one of four setup paths from
 * Load.Phase. Each path instantiates the character prefab chosen by Load.StyleNumber, parents it
 * under an area object, and calls SetUp on that area and either SetUp or SetUp2 on the twelve mb
 * objects. Phase 0 begins a run at Area0 on floor 1, phase 1 rebuilds at the area saved in
 * Load.MapPlayerPosition, phase 2 opens a card pick before that rebuild, and phase 3 heals, opens
 * a floor-tiered card pick and restarts at Area0. The public handlers HPUp, Upg and X serve the
 * level-up panel. SameAction, shared with MapContent, closes the level-up by raising Load.Level
 * and subtracting 100 from Load.Keikentci.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

/// <summary>
/// All state that outlives the scene is kept in static Load fields; this component only holds scene
/// references and reads or writes Load.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned when Load.StyleNumber is 1; shinobi is used for 2 and miko for 3, and any
    /// other value spawns no player at all.
    /// </summary>
    [SerializeField]
    MapPlayer samurai;

    [SerializeField]
    MapPlayer shinobi;

    [SerializeField]
    MapPlayer miko;
    
    /// <summary>
    /// Area0 is where a run starts and where phase 3 puts the player back; the read-only properties
    /// below let other scripts reach each area without replacing the serialized reference.
    /// </summary>
    [SerializeField]
    Area0 area0;
    public Area0 Area0
    {
        get{
            return area0;
        }
    }
    
    /// <summary>
    /// Area1 to Area12 match Load.MapPlayerPosition values 1 to 12 in SetUp1; Area0 is never chosen
    /// there.
    /// </summary>
    [SerializeField]
    Area1 area1;
    public Area1 Area1
    {
        get{
            return area1;
        }
    }
    
    [SerializeField]
    Area2 area2;
    public Area2 Area2
    {
        get{
            return area2;
        }
    }
    
    [SerializeField]
    Area3 area3;
    public Area3 Area3
    {
        get{
            return area3;
        }
    }

    [SerializeField]
    Area4 area4;
    public Area4 Area4
    {
        get{
            return area4;
        }
    }

    [SerializeField]
    Area5 area5;
    public Area5 Area5
    {
        get{
            return area5;
        }
    }

    [SerializeField]
    Area6 area6;
    public Area6 Area6
    {
        get{
            return area6;
        }
    }

    [SerializeField]
    Area7 area7;
    public Area7 Area7
    {
        get{
            return area7;
        }
    }

    [SerializeField]
    Area8 area8;
    public Area8 Area8
    {
        get{
            return area8;
        }
    }

    [SerializeField]
    Area9 area9;
    public Area9 Area9
    {
        get{
            return area9;
        }
    }

    [SerializeField]
    Area10 area10;
    public Area10 Area10
    {
        get{
            return area10;
        }
    }

    [SerializeField]
    Area11 area11;
    public Area11 Area11
    {
        get{
            return area11;
        }
    }
    
    [SerializeField]
    Area12 area12;
    public Area12 Area12
    {
        get{
            return area12;
        }
    }

    /// <summary>
    /// mb1 to mb12 receive SetUp when the map is built at Area0 (phases 0 and 3) and SetUp2 when it
    /// is rebuilt at a saved area (phases 1 and 2).
    /// </summary>
    [SerializeField]
    MB1 mb1;

    [SerializeField]
    MB2 mb2;
    
    [SerializeField]
    MB3 mb3;

    [SerializeField]
    MB4 mb4;

    [SerializeField]
    MB5 mb5;

    [SerializeField]
    MB6 mb6;

    [SerializeField]
    MB7 mb7;

    [SerializeField]
    MB8 mb8;

    [SerializeField]
    MB9 mb9;

    [SerializeField]
    MB10 mb10;

    [SerializeField]
    MB11 mb11;
    
    [SerializeField]
    MB12 mb12;

    /// <summary>
    /// Card choice panel, activated by phases 2 and 3 right after Load.CardMode is reset to 0.
    /// </summary>
    [SerializeField]
    GameObject cardSelect;

    /// <summary>
    /// Level-up panel; in this class only SameAction hides it.
    /// </summary>
    [SerializeField]
    GameObject level;

    /// <summary>
    /// Card list panel opened by Upg and X, each setting Load.CardMode to 3 or 4 before it is
    /// shown.
    /// </summary>
    [SerializeField]
    GameObject scrollview;

    [SerializeField]
    StatusPanel statusPanel;

    [SerializeField]
    HPSlider hpSlider;

    [SerializeField]
    ReloadButton reloadButton;

    [SerializeField]
    VolumeManager volumeManager;

    void Start()
    {
        // A Load.Scene of 1 is consumed here: it is reset to 0 and BGM 1 is not started, so only
        // that one entry skips the music call, while any other value plays BGM 1.
        if(Load.Scene==1)
        {
            Load.Scene=0;
        }else
        {
            AudioManager.GetInstance().PlayBGM(1);
        }
        volumeManager.SetUp();
        // Volume setup always runs first; a Load.Phase outside 0 to 3 builds no player and no
        // area.
        if (Load.Phase == 0)
        {
            SetUp();
        }
        else if (Load.Phase == 1)
        {
            SetUp1();
        }
        else if (Load.Phase == 2)
        {
            SetUp2();
        }
        else if (Load.Phase == 3)
        {
            SetUp3();
        }
    }

    /// <summary>
    /// Fresh run: floor reset, player placed in Area0, then area, mb objects and CardFactory set up
    /// in that order.
    /// </summary>
    void SetUp(){
        Load.Floor=1;
        if (Load.StyleNumber == 1)
        {
            // The clone is created under this object and then moved with worldPositionStays false,
            // so the prefab's local position, rotation and scale become relative to the area
            // rather than preserved in world space.
            MapPlayer mapPlayer = Instantiate(samurai, transform);
            mapPlayer.transform.SetParent(Area0.transform, false);
            Area0.AddPlayer(mapPlayer);
        }
        else if (Load.StyleNumber == 2)
        {
            MapPlayer mapPlayer = Instantiate(shinobi, transform);
            mapPlayer.transform.SetParent(Area0.transform, false);
            Area0.AddPlayer(mapPlayer);
        }
        else if (Load.StyleNumber == 3)
        {
            MapPlayer mapPlayer = Instantiate(miko, transform);
            mapPlayer.transform.SetParent(Area0.transform, false);
            Area0.AddPlayer(mapPlayer);
        }
        // Runs after AddPlayer, and also runs when StyleNumber matched no branch and no player was
        // added.
        Area0.SetUp();
        mb1.SetUp();
        mb2.SetUp();
        mb3.SetUp();
        mb4.SetUp();
        mb5.SetUp();
        mb6.SetUp();
        mb7.SetUp();
        mb8.SetUp();
        mb9.SetUp();
        mb10.SetUp();
        mb11.SetUp();
        mb12.SetUp();
        // Only this phase-0 path sets up CardFactory; phase 3 rebuilds Area0 without it.
        CardFactory.GetInstance().SetUp();
    }

    /// <summary>
    /// Rebuilds the map at the saved area; every mb object gets SetUp2 before the player is
    /// created.
    /// </summary>
    void SetUp1()
    {
        mb1.SetUp2();
        mb2.SetUp2();
        mb3.SetUp2();
        mb4.SetUp2();
        mb5.SetUp2();
        mb6.SetUp2();
        mb7.SetUp2();
        mb8.SetUp2();
        mb9.SetUp2();
        mb10.SetUp2();
        mb11.SetUp2();
        mb12.SetUp2();
        // The three StyleNumber branches are identical apart from the prefab, so any change to how
        // an area is filled must be repeated in all three.
        if (Load.StyleNumber == 1)
        {
            MapPlayer mapPlayer = Instantiate(samurai, transform);
            // Load.MapPlayerPosition 1 to 12 selects Area1 to Area12, adds the player, then calls
            // that area's SetUp; for example StyleNumber 2 with position 7 puts the shinobi clone
            // under Area7 and sets up Area7. Position 0 or any other value leaves the clone under
            // this object with no area set up.
            if(Load.MapPlayerPosition==1)
            {
                mapPlayer.transform.SetParent(Area1.transform, false);
                Area1.AddPlayer(mapPlayer);
                Area1.SetUp();
            }
            else if(Load.MapPlayerPosition==2)
            {
                mapPlayer.transform.SetParent(Area2.transform, false);
                Area2.AddPlayer(mapPlayer);
                Area2.SetUp();
            }
            else if(Load.MapPlayerPosition==3)
            {
                mapPlayer.transform.SetParent(Area3.transform, false);
                Area3.AddPlayer(mapPlayer);
                Area3.SetUp();
            }
            else if(Load.MapPlayerPosition==4)
            {
                mapPlayer.transform.SetParent(Area4.transform, false);
                Area4.AddPlayer(mapPlayer);
                Area4.SetUp();
            }
            else if(Load.MapPlayerPosition==5)
            {
                mapPlayer.transform.SetParent(Area5.transform, false);
                Area5.AddPlayer(mapPlayer);
                Area5.SetUp();
            }
            else if(Load.MapPlayerPosition==6)
            {
                mapPlayer.transform.SetParent(Area6.transform, false);
                Area6.AddPlayer(mapPlayer);
                Area6.SetUp();
            }
            else if(Load.MapPlayerPosition==7)
            {
                mapPlayer.transform.SetParent(Area7.transform, false);
                Area7.AddPlayer(mapPlayer);
                Area7.SetUp();
            }
            else if(Load.MapPlayerPosition==8)
            {
                mapPlayer.transform.SetParent(Area8.transform, false);
                Area8.AddPlayer(mapPlayer);
                Area8.SetUp();
            }
            else if(Load.MapPlayerPosition==9)
            {
                mapPlayer.transform.SetParent(Area9.transform, false);
                Area9.AddPlayer(mapPlayer);
                Area9.SetUp();
            }
            else if(Load.MapPlayerPosition==10)
            {
                mapPlayer.transform.SetParent(Area10.transform, false);
                Area10.AddPlayer(mapPlayer);
                Area10.SetUp();
            }
            else if(Load.MapPlayerPosition==11)
            {
                mapPlayer.transform.SetParent(Area11.transform, false);
                Area11.AddPlayer(mapPlayer);
                Area11.SetUp();
            }
            else if(Load.MapPlayerPosition==12)
            {
                mapPlayer.transform.SetParent(Area12.transform, false);
                Area12.AddPlayer(mapPlayer);
                Area12.SetUp();
            }
        }

        else if (Load.StyleNumber == 2)
        {
            // Same position-to-area table as the samurai branch, with the shinobi prefab.
            MapPlayer mapPlayer = Instantiate(shinobi, transform);
            if(Load.MapPlayerPosition==1)
            {
                mapPlayer.transform.SetParent(Area1.transform, false);
                Area1.AddPlayer(mapPlayer);
                Area1.SetUp();
            }
            else if(Load.MapPlayerPosition==2)
            {
                mapPlayer.transform.SetParent(Area2.transform, false);
                Area2.AddPlayer(mapPlayer);
                Area2.SetUp();
            }
            else if(Load.MapPlayerPosition==3)
            {
                mapPlayer.transform.SetParent(Area3.transform, false);
                Area3.AddPlayer(mapPlayer);
                Area3.SetUp();
            }
            else if(Load.MapPlayerPosition==4)
            {
                mapPlayer.transform.SetParent(Area4.transform, false);
                Area4.AddPlayer(mapPlayer);
                Area4.SetUp();
            }
            else if(Load.MapPlayerPosition==5)
            {
                mapPlayer.transform.SetParent(Area5.transform, false);
                Area5.AddPlayer(mapPlayer);
                Area5.SetUp();
            }
            else if(Load.MapPlayerPosition==6)
            {
                mapPlayer.transform.SetParent(Area6.transform, false);
                Area6.AddPlayer(mapPlayer);
                Area6.SetUp();
            }
            else if(Load.MapPlayerPosition==7)
            {
                mapPlayer.transform.SetParent(Area7.transform, false);
                Area7.AddPlayer(mapPlayer);
                Area7.SetUp();
            }
            else if(Load.MapPlayerPosition==8)
            {
                mapPlayer.transform.SetParent(Area8.transform, false);
                Area8.AddPlayer(mapPlayer);
                Area8.SetUp();
            }
            else if(Load.MapPlayerPosition==9)
            {
                mapPlayer.transform.SetParent(Area9.transform, false);
                Area9.AddPlayer(mapPlayer);
                Area9.SetUp();
            }
            else if(Load.MapPlayerPosition==10)
            {
                mapPlayer.transform.SetParent(Area10.transform, false);
                Area10.AddPlayer(mapPlayer);
                Area10.SetUp();
            }
            else if(Load.MapPlayerPosition==11)
            {
                mapPlayer.transform.SetParent(Area11.transform, false);
                Area11.AddPlayer(mapPlayer);
                Area11.SetUp();
            }
            else if(Load.MapPlayerPosition==12)
            {
                mapPlayer.transform.SetParent(Area12.transform, false);
                Area12.AddPlayer(mapPlayer);
                Area12.SetUp();
            }
        }

        else if (Load.StyleNumber == 3)
        {
            // Same position-to-area table again, with the miko prefab.
            MapPlayer mapPlayer = Instantiate(miko, transform);
            if(Load.MapPlayerPosition==1)
            {
                mapPlayer.transform.SetParent(Area1.transform, false);
                Area1.AddPlayer(mapPlayer);
                Area1.SetUp();
            }
            else if(Load.MapPlayerPosition==2)
            {
                mapPlayer.transform.SetParent(Area2.transform, false);
                Area2.AddPlayer(mapPlayer);
                Area2.SetUp();
            }
            else if(Load.MapPlayerPosition==3)
            {
                mapPlayer.transform.SetParent(Area3.transform, false);
                Area3.AddPlayer(mapPlayer);
                Area3.SetUp();
            }
            else if(Load.MapPlayerPosition==4)
            {
                mapPlayer.transform.SetParent(Area4.transform, false);
                Area4.AddPlayer(mapPlayer);
                Area4.SetUp();
            }
            else if(Load.MapPlayerPosition==5)
            {
                mapPlayer.transform.SetParent(Area5.transform, false);
                Area5.AddPlayer(mapPlayer);
                Area5.SetUp();
            }
            else if(Load.MapPlayerPosition==6)
            {
                mapPlayer.transform.SetParent(Area6.transform, false);
                Area6.AddPlayer(mapPlayer);
                Area6.SetUp();
            }
            else if(Load.MapPlayerPosition==7)
            {
                mapPlayer.transform.SetParent(Area7.transform, false);
                Area7.AddPlayer(mapPlayer);
                Area7.SetUp();
            }
            else if(Load.MapPlayerPosition==8)
            {
                mapPlayer.transform.SetParent(Area8.transform, false);
                Area8.AddPlayer(mapPlayer);
                Area8.SetUp();
            }
            else if(Load.MapPlayerPosition==9)
            {
                mapPlayer.transform.SetParent(Area9.transform, false);
                Area9.AddPlayer(mapPlayer);
                Area9.SetUp();
            }
            else if(Load.MapPlayerPosition==10)
            {
                mapPlayer.transform.SetParent(Area10.transform, false);
                Area10.AddPlayer(mapPlayer);
                Area10.SetUp();
            }
            else if(Load.MapPlayerPosition==11)
            {
                mapPlayer.transform.SetParent(Area11.transform, false);
                Area11.AddPlayer(mapPlayer);
                Area11.SetUp();
            }
            else if(Load.MapPlayerPosition==12)
            {
                mapPlayer.transform.SetParent(Area12.transform, false);
                Area12.AddPlayer(mapPlayer);
                Area12.SetUp();
            }
        }
    }

    void SetUp2()
    {
        // CardMode is cleared and the card panel shown before the normal rebuild, and the same
        // tier value 0 goes to both SendToCArea and the reload button, the pairing SetUp3 also
        // keeps.
        Load.CardMode = 0;
        cardSelect.SetActive(true);
        CardFactory.GetInstance().SendToCArea(0);
        reloadButton.Number(0);
        // The player is placed at the saved area while the card panel stays open.
        SetUp1();
    }

    void SetUp3()
    {
        // Position 0 marks Area0; RetrunButton.ReturnTitle2 also treats 0 as the start area.
        Load.MapPlayerPosition=0;
        // ModeNumber 1 always heals to full. Otherwise HP below half is raised to half and HP at
        // half or more goes to full; with MaxHP 200, HP 70 becomes 100 and HP 120 becomes 200.
        if (Load.ModeNumber == 1)
        {
            Load.HP = Load.MaxHP;
        }
        else if (Load.HP < Load.MaxHP/2)
        {
            Load.HP = Load.MaxHP/2;
        }else
        {
            Load.HP = Load.MaxHP;
        }
        Load.CardMode = 0;
        
        cardSelect.SetActive(true);
        // Floor picks the card tier, passed identically to SendToCArea and the reload button:
        // floors up to 5 give 1, 6 to 10 give 2, 11 to 18 give 3, and above 18 give 4, so floor 7
        // gives 2.
        if(Load.Floor <= 5)
        {
            CardFactory.GetInstance().SendToCArea(1);
            reloadButton.Number(1);
        }else if(Load.Floor <= 10)
        {
            CardFactory.GetInstance().SendToCArea(2);
            reloadButton.Number(2);
        }else if(Load.Floor <= 18)
        {
            CardFactory.GetInstance().SendToCArea(3);
            reloadButton.Number(3);
        }else
        {
            CardFactory.GetInstance().SendToCArea(4);
            reloadButton.Number(4);
        }
        // Same Area0 placement as SetUp, but Load.Floor is kept so the run continues at its
        // current floor.
        if (Load.StyleNumber == 1)
        {
            MapPlayer mapPlayer = Instantiate(samurai, transform);
            mapPlayer.transform.SetParent(Area0.transform, false);
            Area0.AddPlayer(mapPlayer);
        }
        else if (Load.StyleNumber == 2)
        {
            MapPlayer mapPlayer = Instantiate(shinobi, transform);
            mapPlayer.transform.SetParent(Area0.transform, false);
            Area0.AddPlayer(mapPlayer);
        }
        else if (Load.StyleNumber == 3)
        {
            MapPlayer mapPlayer = Instantiate(miko, transform);
            mapPlayer.transform.SetParent(Area0.transform, false);
            Area0.AddPlayer(mapPlayer);
        }
        Area0.SetUp();
        // mb objects get SetUp here, as on a fresh run, not SetUp2.
        mb1.SetUp();
        mb2.SetUp();
        mb3.SetUp();
        mb4.SetUp();
        mb5.SetUp();
        mb6.SetUp();
        mb7.SetUp();
        mb8.SetUp();
        mb9.SetUp();
        mb10.SetUp();
        mb11.SetUp();
        mb12.SetUp();
    }

    public void HPUp()
    {
        // Both values rise by 50 so damage already taken is kept; 80/150 becomes 130/200. The
        // slider is refreshed before SameAction closes the panel.
        Load.MaxHP += 50;
        Load.HP += 50;
        hpSlider.ChangeHP();
        SameAction();
    }

    public void Upg()
    {
        // CardMode is set before the list opens and the deck is sent to it; MapContent resets it
        // to 0 once a card is handled.
        Load.CardMode=3;
        scrollview.SetActive(true);
        MapDeck.GetInstance().SendToUpg();
    }
    
    public void X()
    {
        // Same flow as Upg with CardMode 4 and MapDeck.SendToX.
        Load.CardMode=4;
        scrollview.SetActive(true);
        MapDeck.GetInstance().SendToX();
    }

    public void SameAction()
    {
        // Only 100 is subtracted, so a surplus carries over: a Keikentci of 130 becomes 30.
        // StatusPanel.SetUp then re-reads Level and Keikentci.
        Load.Level++;
        Load.Keikentci -= 100;
        statusPanel.SetUp();
        level.SetActive(false);
    }
}
