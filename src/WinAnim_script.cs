/*
 * Plays the end-of-level scene. The damage percentage from Statistics, scaled to 0–1, picks the
 * cat and farmer sprites, their sounds and their speech. When proceedAnim runs before any tap, the
 * Animator halts and a tap prompt shows; btn_tap then calls continueAnim to resume, and endAnim
 * hands over to GUI_manager.getResult. Russian message arrays replace the defaults when
 * SceneManager.I.ru is set.
 */
using UnityEngine;

[System.Serializable]
public class Message
{
    public string[] message;
}

[System.Serializable]
public class WinAnim_script : MonoBehaviour
{
    public Sprite[] farmers;
    public Sprite[] cats;
    public Message[] messages;
    public Message[] messagesRU;
    public Message[] catMessages;
    public Message[] catMessagesRU;
    public AudioClip[] catSounds;
    public AudioClip[] manSounds;
    public Sprite rus;

    private SpriteRenderer catSprite;
    private SpriteRenderer farmerSprite;
    private TextMesh farmerSpeech;
    private TextMesh catSpeech;
    private GUITexture screenBtn;
    /// <summary>
    /// False until the first tap, and it stays true afterwards.
    /// </summary>
    private bool proceed;

    private GameObject tapAnywhereObj;
    private SoundManager soundManager;
    private AudioSource catSound;
    private AudioSource manSound;

    private float damagePercents;

    public virtual void Start()
    {
        bool ru = SceneManager.I.ru;

        tapAnywhereObj = transform.Find("tapAnywhere").gameObject;
        tapAnywhereObj.SetActive(false);
        if (ru)
        {
            // Swapped before changeAnim so the speech is picked from the chosen language.
            messages = messagesRU;
            catMessages = catMessagesRU;
            tapAnywhereObj.transform.Find("tex").gameObject.GetComponent<SpriteRenderer>().sprite = rus;
        }

        tapAnywhereObj = transform.Find("tapAnywhere").gameObject;
        tapAnywhereObj.SetActive(false);
        catSprite = transform.Find("Cat").gameObject.GetComponent<SpriteRenderer>();
        farmerSprite = transform.Find("Farmer").gameObject.GetComponent<SpriteRenderer>();
        farmerSpeech = transform.Find("FarmerText").gameObject.GetComponent<TextMesh>();
        catSpeech = transform.Find("CatText").gameObject.GetComponent<TextMesh>();
        damagePercents = Statistics.I.getPercents();
        soundManager = SoundManager.I;
        catSound = newSound();
        catSound.loop = false;
        catSound.volume = soundManager.soundVol;
        manSound = newSound();
        manSound.loop = false;
        manSound.volume = soundManager.soundVol;

        // A damage of 75 gives mult 0.75.
        changeAnim(damagePercents/100f);

        screenBtn = transform.Find("btn").gameObject.GetComponent<GUITexture>();
        // The button is stretched over the whole screen, so a tap anywhere reaches it.
        screenBtn.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        print("DAMAGE " + damagePercents + "  from 100%");
    }

    public virtual void endAnim() => GUI_manager.I.getResult();

    public virtual void changeAnim(float mult)
    {
        // Each array is indexed proportionally: mult 0.75 picks index 3 of 5 sprites, and
        // Round(2.25) = 2 of 4 sounds.
        int catInd = (int) Mathf.Round(mult*(cats.Length - 1));
        catSprite.sprite = cats[catInd];

        int farmerInd = (int) Mathf.Round(mult*(farmers.Length - 1));
        farmerSprite.sprite = farmers[farmerInd];

        int catSndInd = (int) Mathf.Round(mult*(catSounds.Length - 1));
        catSound.clip = catSounds[catSndInd];
        int manSndInd = (int) Mathf.Round(mult*(manSounds.Length - 1));
        manSound.clip = manSounds[manSndInd];

        Message messageGroup = messages[(int) Mathf.Round(mult*(messages.Length - 1))];
        string[] messageArray = messageGroup.message;
        // The message group follows the damage, and one message within it is chosen at random.
        int index = (int) Mathf.Round(Random.value*(messageArray.Length - 1));
        string message = messageArray[index];
        // Semicolons mark line breaks. Each part is prefixed with a newline, so the farmer text
        // starts with an empty line.
        string[] strMes = message.Split(';');
        farmerSpeech.text = string.Empty;

        foreach (string line in strMes) farmerSpeech.text += "\n" + line;

        Message messageCatGroup = catMessages[(int) Mathf.Round(mult*(catMessages.Length - 1))];
        string[] messageCatArray = messageCatGroup.message;
        int indCat = (int) Mathf.Round(Random.value*(messageCatArray.Length - 1));
        string messageCat = messageCatArray[indCat];
        // Cat messages are used whole, without splitting.
        catSpeech.text = messageCat;
    }

    public virtual void continueAnim()
    {
        proceed = true; 
        proceedAnim();
    }

    public virtual void proceedAnim()
    {
        // Before any tap this freezes the Animator and shows the prompt; after continueAnim it
        // resumes and hides it.
        Animator anim = GetComponent<Animator>();
        if (proceed)
        {
            anim.speed = 1;
            tapAnywhereObj.SetActive(false);
        }
        else
        {
            anim.speed = 0;
            tapAnywhereObj.SetActive(true);
        }
    }

    public virtual void playCatSound()
    {
        // Skips a null clip from the arrays.
        if (catSound.clip) 
            catSound.Play();
    }

    public virtual void playManSound()
    {
        if (manSound.clip) 
            manSound.Play();
    }

    public virtual AudioSource newSound()
    {
        GameObject obj = transform.gameObject;
        // Each call adds a new AudioSource, so the cat and the farmer sounds can play at once.
        return obj.AddComponent<AudioSource>();
    }
}
