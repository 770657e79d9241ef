/*
 * Plays the button sound on press; on release it clears the other GUI and requests a level from
 * SceneManager.
 */
using UnityEngine;

[System.Serializable]
public class GUI_result_replay : MonoBehaviour
{
    public void OnMouseDown()
    {
        SoundManager.I.btn();

    }

    public void OnMouseUp()
    {
        GUI_manager.I.removeOther();
        SceneManager.I.getLevel(null, true);
    }
}
