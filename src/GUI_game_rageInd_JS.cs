/*
 * Holds a texture array; its Start and Update have no effect.
 */
using UnityEngine;

[System.Serializable]
public class GUI_game_rageInd_JS : MonoBehaviour {

	public Texture2D[] tex;

	

	public virtual void  Start (){


	}
	
	public virtual void  Update (){

	}
}
