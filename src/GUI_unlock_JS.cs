/*
 * Routes an unlock popup's level index to both the layout script and the buy button, which derives
 * its purchase id from it.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_unlock_JS : MonoBehaviour{

 public virtual void init(int num, bool unlimitedMode, Texture2D texx){
  print ("num " + num);
  GetComponent<GUI_unlock_placements>().init(num, unlimitedMode, texx);
  GUI_unlock_buyBtn buyB = transform.Find("GUI_unlock_buy").gameObject.GetComponent<GUI_unlock_buyBtn>();
  buyB.init(num);
 }

}
