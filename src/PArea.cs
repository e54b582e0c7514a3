/*
 * Places the player prefab chosen by Load.StyleNumber under this object. Damage is forwarded to
 * the MapPlayer object found by name, and Damage2 also flashes an image briefly.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class PArea : MonoBehaviour
{
    [SerializeField] MapPlayer samurai;
    [SerializeField] MapPlayer shinobi;
    [SerializeField] MapPlayer miko;

    [SerializeField] Image jakutenImage;

    public void SetUp()
    {
        if (Load.StyleNumber == 1)
        {
            Instantiate(samurai, transform);
        }
        else if (Load.StyleNumber == 2)
        {
            Instantiate(shinobi, transform);
        }
        else if (Load.StyleNumber == 3)
        {
            Instantiate(miko, transform);
        }
    }

    public void Damage()
    {
        // The lookup goes by object name on each call, so it depends on a game object called
        // MapPlayer existing in the scene.
        GameObject.Find("MapPlayer").GetComponent<MapPlayer>().Damage();
    }

    public void Damage2()
    {
        Damage();
        Jakuten();
    }

    public void Jakuten()
    {
        jakutenImage.gameObject.SetActive(true);
        // Invoke finds the method by its name string, so renaming Delay would stop the image from
        // being hidden after 0.2 seconds.
        Invoke("Delay", 0.2f);
    }

    void Delay()
    {
        jakutenImage.gameObject.SetActive(false);
    }
}
