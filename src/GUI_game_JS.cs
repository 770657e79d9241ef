/*
 * Drives the in-game HUD: at startup it reads the shared margin, button height and mode, then lays
 * out the pause button, timer and score. In unlimited mode the timer is hidden and each score gets
 * a suffix from the level's unlimited condition, rendering values like 12/50. Otherwise the timer
 * shows minutes and seconds and the score a bare number. setTime and setScore rely on setTextures
 * having assigned their text fields first. Escape pauses both the GUI and the scene.
 */
using UnityEngine;

[System.Serializable]
public class GUI_game_JS : MonoBehaviour {

	public GameObject item;	//GameObject prefab
	private	GameObject[] items;
	private int rage;
	private	int score;
	private	GUIText timerText;
	private GUIText	scoreText;
	private	float pagging;
	private float maxButtonHeight;
	private bool unlimitedMode;
	/// <summary>
	/// Appended to every score; it is empty unless in unlimited mode.
	/// </summary>
	private	string leftScore;
	

	public virtual void  Start (){
		pagging = GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		
		unlimitedMode = SceneManager.I.unlimitedMode;
		
		if(unlimitedMode){
			leftScore = "/"+UserPreferences.I.getLevelUnlimitedCondition().ToString();
		}else leftScore = string.Empty;
		
		setTextures();
	}
	
	public virtual void setTime(float val){
		if (!unlimitedMode){
			// Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05; nothing is
			// written in unlimited mode.
			int x = (int)(val/60);
			int y = (int)(val % 60);
			
			timerText.text = x.ToString("#00")+":"+y.ToString("00");
		}
	}

	public virtual void  setScore ( int val){
		scoreText.text = val.ToString()+leftScore;
	}

	public virtual void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape)){
			GUI_manager.I.getPause();
			SceneManager.I.setPause();
		}
	}
	
	public virtual void  setTextures (){
		
		float x = Screen.width;
		float y = Screen.height;
		
		float tmp = 0;	//выделено под реальную пропорцию текстуры
		float nWidth = 0;
		float backgroundWidth = 0;
		
		Rect tmpPos = new Rect();
		
		GUITexture tmpObj = null;
		tmpObj = transform.Find("GUI_game_pauseBtn").gameObject.GetComponent<GUITexture>();
		tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
		backgroundWidth = maxButtonHeight* 0.75f;
		
		nWidth = backgroundWidth*tmp;
		
		// The pause button is three quarters of the button height tall and inset by twice the
		// margin horizontally.
		tmpPos = new Rect(pagging*2,y-pagging-backgroundWidth,nWidth,backgroundWidth);
		tmpObj.pixelInset = tmpPos;

		if (unlimitedMode){
			tmpObj = transform.Find("GUI_game_timerBG").gameObject.GetComponent<GUITexture>();
			tmpObj.enabled = false;
			
			// Timer text lives on the same object as the timer background, so both are hidden
			// together; setTime still finds the field assigned but writes nothing in this mode.
			timerText = transform.Find("GUI_game_timerBG").gameObject.GetComponent<GUIText>();
			timerText.enabled = false;

			
			tmpObj = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUITexture>();
			tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
			backgroundWidth = maxButtonHeight* 0.5f;
			
			// In unlimited mode the score bar ignores the texture ratio: it is four button heights
			// wide, centered horizontally, and its border scales with its height.
			tmpPos = new Rect(x*0.5f-maxButtonHeight*2,y-pagging-backgroundWidth,maxButtonHeight*4,backgroundWidth);
			tmpObj.border = new RectOffset((int)(backgroundWidth*2),(int)backgroundWidth,0,0);
			tmpObj.pixelInset = tmpPos;
			
			scoreText = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUIText>();
			scoreText.fontSize = (int)Mathf.Floor(backgroundWidth*0.75f);
			
			// Text anchors at the bar's horizontal center plus 0.4 of its height, and 0.4 of its
			// height above its y.
			float FirstLineX = tmpPos.x + tmpPos.width*0.5f + tmpPos.height*0.4f;
			scoreText.pixelOffset = new Vector2(FirstLineX, scoreText.pixelOffset.y);
			
			float FirstLineY = tmpPos.y + tmpPos.height*0.4f;
			scoreText.pixelOffset = new Vector2(scoreText.pixelOffset.x, FirstLineY);
			
			setScore(0);
			
		}else{
			tmpObj = transform.Find("GUI_game_timerBG").gameObject.GetComponent<GUITexture>();
			tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
			backgroundWidth = maxButtonHeight* 0.5f;
			
			nWidth = backgroundWidth*tmp;
			
			tmpPos = new Rect(pagging*3+maxButtonHeight,y-pagging-backgroundWidth,nWidth,backgroundWidth);
			tmpObj.pixelInset = tmpPos;
			
			timerText = transform.Find("GUI_game_timerBG").gameObject.GetComponent<GUIText>();
			timerText.fontSize = (int)Mathf.Floor(backgroundWidth*0.75f);
			
			float FirstLineX = tmpPos.x + tmpPos.width*0.5f + tmpPos.height*0.4f;
			timerText.pixelOffset = new Vector2(FirstLineX, timerText.pixelOffset.y);
			
			float FirstLineY = tmpPos.y + tmpPos.height*0.4f;
			timerText.pixelOffset = new Vector2(timerText.pixelOffset.x, FirstLineY);
			
			timerText.text = "00:00";

			
			
			
			tmpObj = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUITexture>();
			tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
			backgroundWidth = maxButtonHeight* 0.5f;
			nWidth = backgroundWidth*tmp;
			
			// The score background sits left of the right edge by four margins, one button height
			// and its own width.
			tmpPos = new Rect(x-pagging*4-maxButtonHeight-nWidth,y-pagging-backgroundWidth,nWidth,backgroundWidth);
			tmpObj.border = new RectOffset(0,0,0,0);
			tmpObj.pixelInset = tmpPos;
			
			scoreText = transform.Find("GUI_game_scoreBG").gameObject.GetComponent<GUIText>();
			scoreText.fontSize = (int)Mathf.Floor(backgroundWidth*0.75f);
			
			FirstLineX = tmpPos.x + tmpPos.width*0.5f + tmpPos.height*0.4f;
			scoreText.pixelOffset = new Vector2(FirstLineX, scoreText.pixelOffset.y);
			
			FirstLineY = tmpPos.y + tmpPos.height*0.4f;
			scoreText.pixelOffset = new Vector2(scoreText.pixelOffset.x, FirstLineY);
			
			scoreText.text = "0";
			
		}

	}
}
