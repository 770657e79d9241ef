/*
 * Builds the shop screen. It ends the current game and takes the items from openIAB_JS, dropping
 * those whose action is "unlock". It instantiates one prefab button per remaining item and fills
 * each GUI_shop_item with an id, a localised texture, a description and a price. The buttons are
 * handed to SlideScript, and SlideScript.init runs before each item's init. Item init derives its
 * text and badge positions from the button's pixelInset at that moment.
 */
using UnityEngine;

[System.Serializable]
public class GUI_shop : MonoBehaviour
{
    public GameObject shopItem_prefab;
    private GameObject[] objects_;
    private float maxButtonHeight;
    private float pagging;
    private ShopItem[] shopItems;
    private SlideScript slideScript;
    public Texture2D[] rus;
    public void Start()
    {
        UserControl.I.endGame();
        maxButtonHeight = GUI_manager.I.maxButtonHeight;
        pagging = GUI_manager.I.pagging;
        shopItems = openIAB_JS.I.shopItems;
        UnityScript.Lang.Array listed = new UnityScript.Lang.Array();
        float displayWidth;
        float displayHeight;
        bool ru;
        GUITexture back;
        float ratio;
        float bmpWidth;
        Rect pixelRect;
        int i;
        GameObject btn;
        GUI_shop_item script;
        foreach (ShopItem obj in shopItems)
        {
            // Filtering builds a new array, so indices here do not match openIAB_JS.I.shopItems.
            if (obj.action_ != "unlock") listed.Push(obj);
        }
        shopItems = (ShopItem[])listed.ToBuiltin(typeof(ShopItem));
        slideScript = GetComponent<SlideScript>();
        displayWidth = Screen.width;
        displayHeight = Screen.height;
        ru = SceneManager.I.ru;
        back = transform.Find("GUI_shop_back").gameObject.GetComponent<GUITexture>();
        if (ru) back.texture = rus[0];
        ratio = (float)back.texture.width / (float)back.texture.height;
        // The back button is maxButtonHeight + pagging tall, at the bottom of the screen and
        // centred, with its width from the texture's aspect ratio.
        bmpWidth = (maxButtonHeight + pagging) * ratio;
        pixelRect = new Rect((displayWidth - bmpWidth) * 0.5f, 0, bmpWidth, maxButtonHeight + pagging);
        back.pixelInset = pixelRect;
        objects_ = new GameObject[shopItems.Length];
        i = 0;
        foreach (ShopItem obj in shopItems)
        {
            btn = (GameObject)Instantiate(shopItem_prefab);
            btn.transform.parent = gameObject.transform;
            script = btn.GetComponent<GUI_shop_item>();
            if (ru) btn.GetComponent<GUITexture>().texture = obj.bitmap_RU;
            else btn.GetComponent<GUITexture>().texture = obj.bitmap_;
            script.id_ = obj.id_;
            if (ru) script.description_ = obj.description_RU;
            else script.description_ = obj.description_;
            objects_[i] = btn;
            // Bought items get an empty price, so GUI_shop_item shows no cost and shows its bought
            // badge instead.
            if (obj.bought_)
            {
                script.bought_ = true;
                script.price_ = string.Empty;
            }
            else
            {
                script.bought_ = false;
                script.price_ = obj.price_.ToString();
            }
            i++;
        }
        slideScript.objects_ = objects_;
        // The touch area spans the full width, starting 1.5 button heights up and stopping one
        // button height below the top of the screen.
        slideScript.touchRect = new Rect(0, maxButtonHeight * 1.5f, displayWidth, displayHeight - (maxButtonHeight * 2.5f));
        slideScript.init();
        foreach (GameObject itemObject in objects_)
        {
            script = itemObject.GetComponent<GUI_shop_item>();
            script.init();
        }
    }
    public void Update()
    {
        // Escape returns to the play screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        GUI_manager.I.getPlay();
    }

}
