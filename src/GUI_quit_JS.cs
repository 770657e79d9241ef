/*
 * Shows a centred "tap again to quit" banner and gives the player a two-second window in which a
 * second Escape press closes the application; once the window lapses, it hands control back to the
 * title screen through GUI_manager. Start records the deadline and reads the layout sizes before
 * setTextures places the background and the text.
 */
using UnityEngine;

[System.Serializable]
public class GUI_quit_JS : MonoBehaviour
{
    private float pagging;
    private float maxButtonHeight;
    private GUIText firstLine;
    private GUIText secondLine;
    /// <summary>
    /// Length of the quit window in seconds; Start adds it to Time.time to get the deadline in
    /// timer2.
    /// </summary>
    private float timer = 2;
    private float timer2;
    public void Start()
    {
        timer2 = Time.time + timer;
        pagging = GUI_manager.I.pagging;
        maxButtonHeight = GUI_manager.I.maxButtonHeight;
        setTextures();
    }
    public void setTextures()
    {
        float displayWidth = Screen.width;
        float displayHeight = Screen.height;
        float bmpWidth;
        float bmpHeight;
        Rect pixelRect;
        GUITexture bgTexture = null;
        bgTexture = transform.Find("GUI_quit_bg").gameObject.GetComponent<GUITexture>();
        bmpHeight = maxButtonHeight;
        bmpWidth = displayWidth * 0.5f;
        // The background is half the screen wide and one button tall, centred on the screen and
        // then offset by pagging.
        pixelRect = new Rect((displayWidth - bmpWidth) * 0.5f, (displayHeight - bmpHeight) * 0.5f + pagging, bmpWidth, bmpHeight);
        bgTexture.border = new RectOffset(32, 32, 32, 32);
        bgTexture.pixelInset = pixelRect;
        float X = displayWidth * 0.5f;
        float Y = pixelRect.y + pixelRect.height * 0.5f;
        GUIText tex = null;
        int fontsize = (int)Mathf.Floor(maxButtonHeight * 0.5f);
        tex = transform.Find("GUI_quit_FirstLine").gameObject.GetComponent<GUIText>();
        if (SceneManager.I.ru) tex.text = "для выхода нажмите снова";
        else tex.text = "Tap again to quit";
        Vector2 tempPosition = tex.pixelOffset;
        tempPosition.x = X;
        tempPosition.y = Y;
        tex.pixelOffset = tempPosition;
        tex.fontSize = fontsize;
    }
    public void Update()
    {
        // Escape is honoured only until the deadline; after it, every frame calls getTitle.
        if (Time.time <= timer2) {

            if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
        }
        else {
            GUI_manager.I.getTitle();
        }
    }

}
