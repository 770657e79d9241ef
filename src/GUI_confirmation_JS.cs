/*
 * Lays out a confirmation dialog at startup, fills its two text lines on request and cancels
 * through the manager on Escape. The background rectangle is placed first because the OK and X
 * buttons and both text lines are positioned from it.
 */
using UnityEngine;

[System.Serializable]
public class GUI_confirmation_JS : MonoBehaviour {

	private float pagging;
	private float maxButtonHeight;
	private GUIText firstLine;
	private GUIText secondLine;

	
	

	public virtual void  Start (){
		pagging = GUI_manager.I.pagging;
		maxButtonHeight = GUI_manager.I.maxButtonHeight;
		setTextures();
	}
	
	public virtual void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape))GUI_manager.I.getCancelation();
	}
	
	/// <summary>
	/// Expects at least two strings: index 0 goes to the first line and index 1 to the second, and
	/// a shorter array throws.
	/// </summary>
	public virtual void mess (string[] val){
		transform.Find("GUI_confirmation_FirstLine").gameObject.GetComponent<GUIText>().text = val[0].ToString();
		transform.Find("GUI_confirmation_SecondLine").gameObject.GetComponent<GUIText>().text = val[1].ToString();
	}
	
	public virtual void  setTextures (){
		
		float x = Screen.width;
		float y = Screen.height;
		
		float tmp = 0;	//выделено под реальную пропорцию текстуры
		float nWidth = 0;
		float backgroundWidth = 0;
		
		Rect tmpPos;
		
		GUITexture tmpObj = null;
		
		tmpObj = transform.Find("GUI_confirmation_bg").gameObject.GetComponent<GUITexture>();
		

		
		backgroundWidth = maxButtonHeight*2.5f;
		nWidth = x*0.5f;
		
		// Example: screen 800 wide, button height 40 and margin 10 give a background 400 wide and
		// 110 tall, centered horizontally at x 200.
		tmpPos = new Rect((x-nWidth)*0.5f, (y-backgroundWidth)*0.5f+pagging,nWidth,backgroundWidth+pagging);
		tmpObj.border = new RectOffset(32,32,32,32);
		tmpObj.pixelInset = tmpPos;
		
		Rect bgPos = tmpPos;
		
		
		
		tmpObj = transform.Find("GUI_confirmation_OK").gameObject.GetComponent<GUITexture>();
		tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
		backgroundWidth = maxButtonHeight;
		nWidth = backgroundWidth*tmp;
		
		// OK starts two button heights left of the background's right edge and X one button height
		// right of its left edge, both at the background's y.
		tmpPos = new Rect(bgPos.x+bgPos.width-maxButtonHeight*2,bgPos.y,nWidth,backgroundWidth);
		tmpObj.pixelInset = tmpPos;
		
		
		tmpObj = transform.Find("GUI_confirmation_X").gameObject.GetComponent<GUITexture>();
		tmp = (float)tmpObj.texture.width / (float)tmpObj.texture.height;
		backgroundWidth = maxButtonHeight;
		nWidth = backgroundWidth*tmp;
		
		tmpPos = new Rect(bgPos.x+maxButtonHeight,bgPos.y,nWidth,backgroundWidth);
		tmpObj.pixelInset = tmpPos;
		
		float FirstLineX = x*0.5f;
		float FirstLineY = bgPos.y + bgPos.height;
		
		GUIText tmpObj2 = null;
		// Font size is half the button height, floored; the second line uses half that again and
		// sits one font size lower.
		int FontSize = (int)Mathf.Floor(maxButtonHeight*0.5f);

		tmpObj2 = transform.Find("GUI_confirmation_FirstLine").gameObject.GetComponent<GUIText>();
		tmpObj2.pixelOffset = new Vector2(FirstLineX, tmpObj2.pixelOffset.y);
		tmpObj2.pixelOffset = new Vector2(tmpObj2.pixelOffset.x, FirstLineY - FontSize);
		tmpObj2.fontSize = FontSize;

		tmpObj2 = transform.Find("GUI_confirmation_SecondLine").gameObject.GetComponent<GUIText>();
		tmpObj2.pixelOffset = new Vector2(FirstLineX, tmpObj2.pixelOffset.y);
		tmpObj2.pixelOffset = new Vector2(tmpObj2.pixelOffset.x, FirstLineY - FontSize*2);
		tmpObj2.fontSize = (int)(FontSize*0.5f);


	}
}
