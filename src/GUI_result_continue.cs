/*
 * Plays the button sound on press and switches to the play screen on release.
 */
using UnityEngine;

[System.Serializable]
public class GUI_result_continue : MonoBehaviour
{
    public void OnMouseDown() {
        SoundManager.I.btn();
        
    }

    public void OnMouseUp() {
        GUI_manager.I.getPlay();
    }

}
