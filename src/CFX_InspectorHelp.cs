/*
 * Holds inspector help text; a context menu entry clears Locked.
 */
using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour {

    [ContextMenu("Unlock editing")]
    void Unlock()
    {
        Locked = false;
    }
    public bool Locked;
    public string Title;
    public string HelpText;
    public int MsgType;


}
