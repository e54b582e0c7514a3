/*
 * Button handlers for leaving a scene: ReturnMap sets Load.Phase to 1 so GameManager rebuilds at
 * the saved area, ReturnTitle loads Title and stops the music, and ReturnTitle2 calls DOKILL on
 * the mb objects tied to Load.MapPlayerPosition before loading Title.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RetrunButton : MonoBehaviour
{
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

    [SerializeField]
    MB13 mb13;
    
    public void ReturnMap()
    {
        Load.Phase=1;
        SceneManager.LoadScene("Map");
    }

    public void ReturnTitle()
    {
        SceneManager.LoadScene("Title");
        AudioManager.GetInstance().StopBGM();
    }
    
    public void ReturnTitle2()
    {
        // Position 0 calls mb1 to mb3 and position 1 calls mb4 and mb5; positions 4 and 7 call a
        // single object, 11 and 12 both call mb13, and values above 12 call none. Unlike
        // ReturnTitle, the music is left playing.
        if(Load.MapPlayerPosition==1)
        {
            mb4.DOKILL();
            mb5.DOKILL();
        }else if(Load.MapPlayerPosition==2)
        {
            mb5.DOKILL();
            mb6.DOKILL();
        }else if(Load.MapPlayerPosition==3)
        {
            mb6.DOKILL();
            mb7.DOKILL();
        }else if(Load.MapPlayerPosition==4)
        {
            mb8.DOKILL();
        }else if(Load.MapPlayerPosition==5)
        {
            mb8.DOKILL();
            mb9.DOKILL();
        }else if(Load.MapPlayerPosition==6)
        {
            mb9.DOKILL();
            mb10.DOKILL();
        }else if(Load.MapPlayerPosition==7)
        {
            mb10.DOKILL();
        }else if(Load.MapPlayerPosition==8)
        {
            mb11.DOKILL();
        }else if(Load.MapPlayerPosition==9)
        {
            mb11.DOKILL();
            mb12.DOKILL();
        }else if(Load.MapPlayerPosition==10)
        {
            mb12.DOKILL();
        }else if(Load.MapPlayerPosition==11)
        {
            mb13.DOKILL();
        }else if(Load.MapPlayerPosition==12)
        {
            mb13.DOKILL();
        }else if(Load.MapPlayerPosition==0)
        {
            mb1.DOKILL();
            mb2.DOKILL();
            mb3.DOKILL();
        }
        SceneManager.LoadScene("Title");
    }
}
