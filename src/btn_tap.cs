/*
 * Relays a press-and-release on this object's collider to the parent WinAnim_script, resuming its
 * paused ending scene.
 */
using UnityEngine;

[System.Serializable]
public class btn_tap : MonoBehaviour
{
    private bool go;

    public virtual void OnMouseDown()
    {
        go = true;
        print("hop!");
    }

    public virtual void OnMouseUp()
    {
        // go is never reset, so every release after the first press continues.
        if (go)
        {
            WinAnim_script scr = transform.parent.GetComponent<WinAnim_script>();
            scr.continueAnim();
        }
    }
}
