/*
 * Maps taps on two sliders to music and sound volume. init must run before Update: it computes
 * each usable track as the touch rectangle minus one knob width per end, and places the knobs from
 * the current volumes. Escape returns to the title.
 */
using UnityEngine;

[System.Serializable]
public class GUI_options_JS : MonoBehaviour {

	public GUITexture slider1;
	public GUITexture slider2;
	public Rect touchRect1;
	public Rect touchRect2;
	
	private SoundManager soundManager;
	private Vector2 touchBar1;
	private Vector2 touchBar2;


	public virtual void  init (){
		
		soundManager = SoundManager.I;
		touchBar1 = new Vector2(touchRect1.x+slider1.pixelInset.width,touchRect1.x+touchRect1.width-slider1.pixelInset.width);
		touchBar2 = new Vector2(touchRect2.x+slider2.pixelInset.width,touchRect2.x+touchRect2.width-slider2.pixelInset.width);
		setSlider(slider1, touchBar1, soundManager.musicVol);
		setSlider(slider2, touchBar2, soundManager.soundVol);
	}
	
	public virtual void setSlider (GUITexture sl, Vector2 bar, float vol){
		var barWidth = bar.y - bar.x;
		var volPixel = barWidth*vol;
		var	xPosPixel = bar.x+volPixel;
		// Centers the knob on the track point for vol; for example, track 100 to 300 and vol 0.5
		// put the knob center at 200.
		var newXPos = xPosPixel - sl.pixelInset.width*0.5f;
		
		Rect tmpRect = sl.pixelInset;
		tmpRect.x = newXPos;
		sl.pixelInset = tmpRect;
	}

	public virtual void Update (){
		
		// Only the first touch is read, and only on the frame it begins, so dragging does not move
		// a knob.
		if (Input.touchCount > 0){
			Touch touch = Input.GetTouch(0);
			if(touchRect1.Contains(touch.position)&&touch.phase==TouchPhase.Began){
				var xPos = touch.position.x;
				// Taps on or beyond the track ends are ignored, which keeps the computed volume
				// strictly between 0 and 1.
				if(!(xPos <= touchBar1.x)&&!(xPos >= touchBar1.y)){
					
					var xVol = (xPos-touchBar1.x)/(touchBar1.y-touchBar1.x);
					
					setSlider(slider1, touchBar1, xVol);
					soundManager.setMusicVolume(xVol);
				}
				
			}
			
			if(touchRect2.Contains(touch.position)&&touch.phase==TouchPhase.Began){
				var xPos2 = touch.position.x;
				if(!(xPos2 <= touchBar2.x)&&!(xPos2 >= touchBar2.y)){
					
					var xVol2 = (xPos2-touchBar2.x)/(touchBar2.y-touchBar2.x);
					
					setSlider(slider2, touchBar2, xVol2);
					soundManager.setSoundVolume(xVol2);
				}
				
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))GUI_manager.I.getTitle();
	}
}
