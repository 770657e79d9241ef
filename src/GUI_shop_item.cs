/*
 * Lays out one shop button's description, price and "bought" badge relative to the button's
 * GUITexture inset, and keeps them following the button as its inset x changes. GUI_shop sets the
 * public fields and then calls init. ready_ becomes true only at the end of init, and
 * GUI_shop_buyBtn checks it before accepting taps. update_ switches between showing the price and
 * the badge, and runs again after a purchase.
 */
using UnityEngine;

[System.Serializable]
public class GUI_shop_item : MonoBehaviour
{
    public string id_;
    public string description_;
    public string price_;
    public bool bought_;
    public bool ready_;
    private Rect inset;
    private GUITexture boughtTexture;
    private GUIText descText;
    private GUIText costText;
    private GUITexture itemTexture;
    private GameObject boughtObj;
    private float oldX;
    public void Start()
    {
        // With position and scale at zero, placement comes from pixelInset and pixelOffset alone.
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.zero;
    }
    public void init()
    {
        itemTexture = gameObject.GetComponent<GUITexture>();
        Rect itemRect = itemTexture.pixelInset;
        float width_ = itemRect.width;
        float height_ = itemRect.height;
        float X = itemRect.x;
        float Y = itemRect.y;
        oldX = X;
        // Font sizes derive from a third of the button height: a 300-pixel button gives fontSize
        // 100, a description size of 18, a price size of 25 and a descOffset of 25.
        float fontSize = height_ / 3;
        descText = transform.Find("DescText").gameObject.GetComponent<GUIText>();
        float descOffset = fontSize * 0.25f;
        descText.fontSize = (int)Mathf.Floor(fontSize * 0.18f);
        Vector2 tempPosition = descText.pixelOffset;
        tempPosition.x = X + (width_ * 0.5f);
        descText.pixelOffset = tempPosition;
        tempPosition = descText.pixelOffset;
        // The description sits 3 × descOffset above the button's bottom (75 in the example above),
        // and the price half a descOffset above it (12.5).
        tempPosition.y = Y + (descOffset * 3);
        descText.pixelOffset = tempPosition;
        costText = transform.Find("CostText").gameObject.GetComponent<GUIText>();
        costText.fontSize = (int)Mathf.Floor(fontSize * 0.25f);
        tempPosition = costText.pixelOffset;
        tempPosition.x = X + (width_ * 0.5f);
        costText.pixelOffset = tempPosition;
        tempPosition = costText.pixelOffset;
        tempPosition.y = Y + (descOffset * 0.5f);
        costText.pixelOffset = tempPosition;
        boughtObj = transform.Find("bought").gameObject;
        boughtTexture = boughtObj.gameObject.GetComponent<GUITexture>();
        float ratio = (float)boughtTexture.texture.width / (float)boughtTexture.texture.height;
        // The badge is half the button wide, with its height from the texture aspect, centred
        // horizontally and lowered a quarter of its own height below the button's bottom edge.
        float boughtWidth = itemTexture.pixelInset.width * 0.5f;
        float boughtHeight = boughtWidth / ratio;
        float boughtX = itemTexture.pixelInset.x + (itemTexture.pixelInset.width * 0.5f) - (boughtWidth * 0.5f);
        float boughtY = itemTexture.pixelInset.y - (boughtHeight * 0.25f);
        Rect boughtRect = new Rect(boughtX, boughtY, boughtWidth, boughtHeight);
        boughtTexture.pixelInset = boughtRect;
        // Semicolons become line breaks; every line, the last included, ends with a newline.
        string[] lines = description_.Split(';');
        descText.text = string.Empty;
        foreach (string line in lines) descText.text += line + "\n";
        update_();
        // Set last, so buy taps are refused until layout and the state display are done.
        ready_ = true;
    }
    public void update_()
    {
        if (bought_)
        {
            boughtObj.SetActive(true);
            costText.text = string.Empty;
        }
        else
        {
            boughtObj.SetActive(false);
            costText.text = price_;
        }
    }
    public void Update()
    {
        // Shifts the texts and the badge by however far the button's inset x moved since the last
        // frame, keeping them aligned while the list slides.
        float newX_ = itemTexture.pixelInset.x;
        float delta = newX_ - oldX;
        Vector2 tempPosition = descText.pixelOffset;
        tempPosition.x = descText.pixelOffset.x + delta;
        descText.pixelOffset = tempPosition;
        Rect rectTemp = boughtTexture.pixelInset;
        rectTemp.x = boughtTexture.pixelInset.x + delta;
        boughtTexture.pixelInset = rectTemp;
        tempPosition = costText.pixelOffset;
        tempPosition.x = costText.pixelOffset.x + delta;
        costText.pixelOffset = tempPosition;
        oldX = newX_;
    }
}
