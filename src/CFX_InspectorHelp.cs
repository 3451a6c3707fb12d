/*
 * Holds a title, help text, message type and lock flag; the context menu item clears the lock.
 */
using UnityEngine;

//Special class for showing help boxes in the Editor
public class CFX_InspectorHelp : MonoBehaviour
{
	public bool Locked;
	public string Title;
	public string HelpText;
	public int MsgType;

	[ContextMenu ("Unlock editing")]
	void Unlock()
	{
		Locked = false;
	}
}
