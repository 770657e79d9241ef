/*
 * Holds per-item data fields; its press handler has no effect.
 */
using UnityEngine;

[System.Serializable]
public class GUI_game_item_JS : MonoBehaviour {
	
	public bool touchable = false;
	public int num;
	public string durate;
	
	public virtual void  OnMouseDown (){
	}
}
