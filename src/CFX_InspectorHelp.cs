using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour
{
	public bool Locked;
	public string Title;
	public string HelpText;
	public int MsgType;

	[ContextMenu("Unlock editing")]		//Обход лока через контекстное меню по ПКМ
	void Unlock() 
	{
		// This only clears Locked; nothing here sets it back to true.
		Locked = false;
	}
}
