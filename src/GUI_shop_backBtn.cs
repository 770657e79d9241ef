/*
 * Plays the button sound on press and returns to the play screen on release.
 */
using UnityEngine;

[System.Serializable]
public class GUI_shop_backBtn : MonoBehaviour
{
    public void OnMouseDown()
    {
        SoundManager.I.btn();
    }

    public void OnMouseUp()
    {
        GUI_manager.I.getPlay();
    }


}
