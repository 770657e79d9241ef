/*
 * Lays out the result screen for the current screen size. The replay and continue buttons are
 * sized to one button height, keeping their texture aspect, and a background panel is drawn. Four
 * label/value text pairs are positioned in rows scaled to the panel. bindToMain then passes these
 * GUIText references to the GUI_result_JS on the same object and calls its init. Start must run
 * setTextures before bindToMain, because bindToMain copies fields that setTextures assigns. When
 * Russian is selected, rus[0] and rus[1] replace the button textures and the labels switch
 * language.
 */
using UnityEngine;

[System.Serializable]
public class GUI_result_placeElements : MonoBehaviour
{
    private GUIText objectsAffectedTitle;
    private GUIText objectsAffected;
    private GUIText objectsDestroyedTitle;
    private GUIText objectsDestroyed;
    private GUIText totalTitle;
    private GUIText total;
    private GUIText bestResultTitle;
    private GUIText bestResult;
    private GUITexture replay;
    private GUITexture @continue;
    private GUITexture bg;
    private GameObject coreObject;
    private float pagging;
    private float maxButtonHeight;
    public Texture2D[] rus;
    public void Start()
    {
        // Layout sizes are read from the GUI_manager on the object named "CoreObject".
        coreObject = GameObject.Find("CoreObject");
        pagging = coreObject.GetComponent<GUI_manager>().pagging;
        maxButtonHeight = coreObject.GetComponent<GUI_manager>().maxButtonHeight;
        // A zero padding falls back to 10 pixels; maxButtonHeight has no such fallback.
        if (pagging == 0) pagging = 10f;
        setTextures();
        bindToMain();
    }
    public void setTextures()
    {
        float displayWidth = Screen.width;
        float displayHeight = Screen.height;
        float ratio;
        float bmpWidth;
        float bmpHeight;
        Rect pixelRect;
        GUITexture guitex = null;
        bool ru = SceneManager.I.ru;
        guitex = transform.Find("GUI_result_replay").gameObject.GetComponent<GUITexture>();
        // When Russian is selected, rus must hold at least two textures: index 0 for replay and
        // index 1 for continue.
        if (ru) guitex.texture = rus[0];
        // Width follows the texture's aspect ratio at a fixed height: a 256x64 texture with
        // maxButtonHeight 80 gives a 320-pixel-wide button.
        ratio = (float)guitex.texture.width / (float)guitex.texture.height;
        bmpHeight = maxButtonHeight;
        bmpWidth = bmpHeight * ratio;
        // Position starts at zero and is set once the background rectangle is known.
        pixelRect = new Rect(0, 0, bmpWidth, bmpHeight);
        guitex.pixelInset = pixelRect;
        replay = guitex;
        guitex = transform.Find("GUI_result_continue").gameObject.GetComponent<GUITexture>();
        if (ru) guitex.texture = rus[1];
        ratio = (float)guitex.texture.width / (float)guitex.texture.height;
        bmpHeight = maxButtonHeight;
        bmpWidth = bmpHeight * ratio;
        pixelRect = new Rect(0, 0, bmpWidth, bmpHeight);
        guitex.pixelInset = pixelRect;
        @continue = guitex;
        guitex = transform.Find("GUI_result_bg").gameObject.GetComponent<GUITexture>();
        // The panel is 4/5 of the screen high and 3/5 wide, centred horizontally, with its top
        // edge half a button height below the top of the screen.
        bmpHeight = (displayHeight / 5) * 4;
        bmpWidth = (displayWidth / 5) * 3;
        pixelRect = new Rect((displayWidth - bmpWidth) * 0.5f, displayHeight - (maxButtonHeight * 0.5f) - bmpHeight, bmpWidth, bmpHeight);
        guitex.border = new RectOffset(32, 32, 32, 32);
        guitex.pixelInset = pixelRect;
        bg = guitex;
        float X;
        float Y;
        GUIText tex;
        float fontsize;
        int tmpFont;
        // Replay sits on the panel's bottom-left corner and continue is right-aligned to its
        // bottom-right corner; both share the panel's y.
        Rect rectTemp = replay.pixelInset;
        rectTemp.x = pixelRect.x;
        rectTemp.y = pixelRect.y;
        replay.pixelInset = rectTemp;
        rectTemp = @continue.pixelInset;
        rectTemp.x = (pixelRect.x + pixelRect.width) - @continue.pixelInset.width;
        rectTemp.y = pixelRect.y;
        @continue.pixelInset = rectTemp;
        X = displayWidth * 0.5f;
        Y = displayHeight - maxButtonHeight;
        // Font size is 9% of the panel height left after removing one button height. Example: a
        // 1080-high screen with maxButtonHeight 100 gives a panel of 864 and a size of
        // (864-100)*0.09=68.76, floored to 68.
        fontsize = ((pixelRect.height - maxButtonHeight) * 0.09f);
        tmpFont = (int)Mathf.Floor(fontsize);
        Vector2 tempPosition;
        tex = transform.Find("GUI_1_left").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        // Each label sits half an unfloored font size left of centre, and its value half a font
        // size right.
        tempPosition.x = X - (fontsize * 0.5f);
        // Rows are spaced in multiples of the font size below Y: smashed at 1.5, crashed at 3.5,
        // total at 6 and best at 8.5, so the on-screen order differs from the build order here.
        tempPosition.y = Y - (fontsize * 1.5f);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        if (ru) tex.text = "Сбито:";
        else tex.text = "Smashed:";
        objectsAffectedTitle = tex;
        tex = transform.Find("GUI_1_right").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X + (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 1.5f);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        // Placeholder until GUI_result_JS.init writes the real value.
        tex.text = "...";
        objectsAffected = tex;
        tex = transform.Find("GUI_2_left").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X - (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 3.5f);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        if (ru) tex.text = "Сломано:";
        else tex.text = "Crashed:";
        objectsDestroyedTitle = tex;
        tex = transform.Find("GUI_2_right").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X + (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 3.5f);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        tex.text = "...";
        objectsDestroyed = tex;
        tex = transform.Find("GUI_4_left").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X - (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 8.5f);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        // In unlimited mode GUI_result_JS overwrites this title, and the total title, with time
        // labels.
        if (ru) tex.text = "Лучший счет:";
        else tex.text = "Best result:";
        bestResultTitle = tex;
        tex = transform.Find("GUI_4_right").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X + (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 8.5f);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        tex.text = "...";
        bestResult = tex;
        // The total row uses double the font size. tmpFont is recomputed from the unfloored size,
        // so 68.76 gives 137 rather than 136.
        tmpFont = (int)Mathf.Floor(fontsize * 2);
        tex = transform.Find("GUI_3_left").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X - (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 6);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        if (ru) tex.text = "Всего:";
        else tex.text = "Total:";
        totalTitle = tex;
        tex = transform.Find("GUI_3_right").gameObject.GetComponent<GUIText>();
        tempPosition = tex.pixelOffset;
        tempPosition.x = X + (fontsize * 0.5f);
        tempPosition.y = Y - (fontsize * 6);
        tex.pixelOffset = tempPosition;
        tex.fontSize = tmpFont;
        tex.text = "...";
        total = tex;
    }
    public void bindToMain()
    {
        // GUIText is a reference type, so GUI_result_JS edits the same on-screen objects laid out
        // here.
        GUI_result_JS script = GetComponent<GUI_result_JS>();
        script.objectsAffectedTitle = objectsAffectedTitle;
        script.objectsAffected = objectsAffected;
        script.objectsDestroyedTitle = objectsDestroyedTitle;
        script.objectsDestroyed = objectsDestroyed;
        script.totalTitle = totalTitle;
        script.total = total;
        script.bestResultTitle = bestResultTitle;
        script.bestResult = bestResult;
        // init runs at once, so the statistics are read a single time, when the screen starts.
        script.init();

    }
}
