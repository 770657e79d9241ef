/*
 * Handles a tap on a shop item. A press and release under 0.3 seconds, on an item that is ready
 * and not bought, starts a purchase through openIAB_JS and waits on its shopReady coroutine. It
 * then reloads the item's bought state and redraws the item.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class GUI_shop_buyBtn : MonoBehaviour
{
    private bool bought_;
    private bool busy;
    private string id_;
    private float pressTime = 100f;
    private GUI_shop_item placescript;
    public void Start()
    {
        placescript = GetComponent<GUI_shop_item>();
    }
    public void OnMouseDown()
    {
        pressTime = Time.time;
    }
    public IEnumerator OnMouseUp()
    {
        if (placescript.ready_ && !busy)
        {
            float deltatime = Time.time - pressTime;
            // Only quick taps count; a longer hold is ignored.
            if (deltatime < 0.3f)
            {
                bought_ = placescript.bought_;
                if (!bought_)
                {
                    SoundManager.I.btn();
                    id_ = placescript.id_;
                    openIAB_JS iab = openIAB_JS.I;
                    iab.buy(id_);
                    // busy blocks further purchases from this button until the coroutine resumes.
                    busy = true;
                    print("buy before yield");
                    yield return(StartCoroutine_Auto(iab.shopReady()));
                    print("buy after yield");
                    // bought_ is re-read from openIAB_JS by id after the wait.
                    placescript.bought_ = iab.itemByID(id_).bought_;
                    Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(id_, " is bought "), placescript.bought_));
                    placescript.update_();
                    pressTime = 100f;
                    busy = false;
                }
                else
                SoundManager.I.decline();
            }
        }
    }
}
