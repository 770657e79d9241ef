/*
 * Turns touches into calls on UserControl.I: a virtual stick for movement, a drag area for looking
 * in the Classic scheme, and jump and paw buttons. Each frame every touch is handled by its phase.
 * A new touch goes to the first button it hits; otherwise it claims the move or look area by
 * storing its fingerId, and later moves or ends of that finger update or reset that control.
 * GUI_joystics_placeElements fills in the layout rects and then calls initValues, which derives
 * the stick centre, radius and capture areas.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUI_joystics_JS : MonoBehaviour
{
	public Rect baseRect;
	public GUITexture dot;
	public Rect jumpRect;
	public Rect leftPawRect;
	public Rect rightPawRect;
	public GUITexture rPawTex;
	public GUITexture lPawTex;
	public GUITexture jumpTex;
	/// <summary>
	/// -1 means no finger holds the control, since touch fingerIds start at 0.
	/// </summary>
	private int touchLeftID;
	private int touchRightID;
	private UserControl targetScript;
	private Vector2 centr;
	private float rad;
	private Rect moveCaptureArea;
	private Rect lookCaptureArea;
	private string controlScheme;
	public GUI_joystics_JS()
	{
		touchLeftID = -1;
		touchRightID = -1;
	}

	public virtual void Start()
	{
		controlScheme = SceneManager.I.controlScheme;
		targetScript = UserControl.I;
	}

	public virtual void calculateLook( Vector2 pos )
	{
		targetScript.getLook(pos);
	}

	/// <summary>
	/// Each axis is the offset from the stick centre divided by the radius, clamped to -1..1 on its
	/// own, so a diagonal can give 1 on both. For example, with centre (100,100), radius 50 and
	/// touch (125,150), x = 25/50 = 0.5 and y = 1 because dy reaches the radius. The angle is
	/// measured from straight up, positive to the right and negative to the left; here it is about
	/// 26.6 degrees.
	/// </summary>
	public virtual void calculateMove( Vector2 pos )
	{
		float x;
		float dx = pos.x - centr.x;
		if (Mathf.Abs(dx) < rad)
		{
			x = dx / rad;
		}
		else if (dx > 0)
		{
			x = 1;
		}
		else
		{
			x = -1;
		}
		float y;
		float dy = pos.y - centr.y;
		if (Mathf.Abs(dy) < rad)
		{
			y = dy / rad;
		}
		else if (dy > 0)
		{
			y = 1;
		}
		else
		{
			y = -1;
		}
		float yAngle = Vector3.Angle(Vector3.up, new Vector3(pos.x - centr.x, pos.y - centr.y, 0));
		// The cross product's z is positive for offsets left of up, so those get a negative angle.
		if (0 < Vector3.Cross(Vector3.up, new Vector3(pos.x - centr.x, pos.y - centr.y, 0)).z)
		{
			yAngle = -yAngle;
		}
		float xVal = Mathf.Sin(yAngle * Mathf.Deg2Rad);
		float yVal = Mathf.Cos(yAngle * Mathf.Deg2Rad);
		// The dot follows the finger along the same angle but stops at the rim: in the example the
		// distance 55.9 is clamped to 50, which puts the dot centre near (122.4,144.7).
		float dist = (centr - pos).magnitude;
		if (dist > rad)
		{
			dist = rad;
		}
		Rect dotRct = dot.pixelInset;
		dot.pixelInset = new Rect(centr.x + xVal * dist - dotRct.width * 0.5f, centr.y + yVal * dist - dotRct.height * 0.5f, dotRct.width, dotRct.height);
		targetScript.getMove(new Vector2(x, y), yAngle, Mathf.Sqrt(xVal * xVal + yVal * yVal));
	}

	public virtual void resetTouchLeft()
	{
		touchLeftID = -1;
		calculateMove(centr);
	}

	public virtual void resetTouchRight()
	{
		touchRightID = -1;
		calculateLook(new Vector2(100000, 100000));
	}

	public virtual void initValues()
	{
		// initValues needs baseRect already set and controlScheme already read by Start. Any other
		// scheme name leaves both capture areas as empty rects, so only the buttons respond.
		centr = new Vector2(baseRect.x + baseRect.width * 0.5f, baseRect.y + baseRect.height * 0.5f);
		rad = baseRect.height * 0.5f;
		// In Cat the left half of the lower 70% of the screen moves the stick and there is no look
		// area. Classic splits the same band 30/70, e.g. 576 and 1344 pixels wide on a 1920-wide
		// screen.
		if (controlScheme == "Cat")
		{
			moveCaptureArea = new Rect(0, 0, Screen.width * 0.5f, Screen.height * 0.7f);
			lookCaptureArea = new Rect(0, 0, 0, 0);
		}
		else if (controlScheme == "Classic")
		{
			moveCaptureArea = new Rect(0, 0, Screen.width * 0.3f, Screen.height * 0.7f);
			lookCaptureArea = new Rect(Screen.width * 0.3f, 0, Screen.width * 0.7f, Screen.height * 0.7f);
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; ++i)
			{
				Touch touch = touches[i];
				if (touch.phase == TouchPhase.Began)
				{
					// Buttons are tested before the capture areas, so a touch on a button never
					// starts the stick or the look drag.
					if (rightPawRect.Contains(touch.position))
					{
						// The right paw inset has a negative width to mirror its texture, so the
						// rect restored after the pulse is flipped the same way.
						StartCoroutine(scaleTex(rPawTex, new Rect(rightPawRect.x + rightPawRect.width, rightPawRect.y, -rightPawRect.width, rightPawRect.height)));
						targetScript.getRightPaw();
					}
					else if (leftPawRect.Contains(touch.position))
					{
						StartCoroutine(scaleTex(lPawTex, leftPawRect));
						targetScript.getLeftPaw();
					}
					else if (jumpRect.Contains(touch.position))
					{
						StartCoroutine(scaleTex(jumpTex, jumpRect));
						targetScript.getJump();
					}
					else if (moveCaptureArea.Contains(touch.position))
					{
						touchLeftID = touch.fingerId;
						calculateMove(touch.position);
					}
					else if (lookCaptureArea.Contains(touch.position) && controlScheme == "Classic")
					{
						touchRightID = touch.fingerId;
						// Look input is the finger's movement since the last frame, not its
						// position.
						calculateLook(touch.deltaPosition);
					}
				}
				else if (touch.phase == TouchPhase.Moved)
				{
					if (touch.fingerId == touchLeftID)
					{
						calculateMove(touch.position);
					}
					if (controlScheme == "Classic" && touch.fingerId == touchRightID)
					{
						calculateLook(touch.deltaPosition);
					}
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					if (touch.fingerId == touchLeftID)
					{
						resetTouchLeft();
					}
					if (controlScheme == "Classic" && touch.fingerId == touchRightID)
					{
						resetTouchRight();
					}
				}
				else if (touch.phase == TouchPhase.Canceled)
				{
					if (touch.fingerId == touchLeftID)
					{
						resetTouchLeft();
					}
					if (controlScheme == "Classic" && touch.fingerId == touchRightID)
					{
						resetTouchRight();
					}
				}
			}
		}
		else
		{
			// With no touches at all, both controls are reset every frame, which re-centres the
			// dot and sends a zero move.
			if (controlScheme == "Classic")
			{
				resetTouchRight();
			}
			resetTouchLeft();
		}
	}

	/// <summary>
	/// Grows the texture 1.5 times about its centre for 0.2 seconds as press feedback, then sets it
	/// to the given rect. A 100x100 inset at (0,0) becomes (-25,-25,150,150).
	/// </summary>
	public virtual IEnumerator scaleTex( GUITexture tex, Rect orig )
	{
		float mult = 1.5f;
		Rect oldRect = tex.pixelInset;
		Vector2 centr = new Vector2(oldRect.x + oldRect.width * 0.5f, oldRect.y + oldRect.height * 0.5f);
		Rect newRect = new Rect(centr.x - oldRect.width * 0.5f * mult, centr.y - oldRect.height * 0.5f * mult, oldRect.width * mult, oldRect.height * mult);
		tex.pixelInset = newRect;
		yield return new WaitForSeconds(0.2f);
		tex.pixelInset = orig;
	}
}
