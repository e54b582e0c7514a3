/*
 * Writes battle messages into one text field with the newest entry at the top, numbering each turn
 * header.
 */
using UnityEngine;
using UnityEngine.UI;

public class Log : MonoBehaviour
{
    [SerializeField] Text log;
    int turncount = 0;
    int turncount2 = 0;
    public void WriteLog(string newlog)
    {
        log.text = newlog + log.text;
    }

    public void WriteTurn(string newlog)
    {
        turncount++;
        turncount2++;

        // Every 30th turn header replaces the whole text instead of prepending to it, which trims
        // the log. turncount2 keeps the full turn total for the label.
        if(turncount == 30)
        {
            log.text = newlog + "(" + turncount2.ToString() + "ターン目)】\n\n";
            turncount = 0;
            return;
        }

        log.text = newlog + "(" + turncount2.ToString() + "ターン目)】\n\n" + log.text;
    }
}
