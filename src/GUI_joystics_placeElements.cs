/*
 * Lays out the joystick textures as pixel insets once at start. Sizes come from 35% of the screen
 * height, margins from twice GUI_manager.I.pagging, and each rect or texture is handed to the
 * sibling GUI_joystics_JS before its initValues is called. The stick base and dot go at the bottom
 * left, the jump button at the bottom right, and the two paws above it. initValues also reads the
 * control scheme stored by GUI_joystics_JS.Start, so that Start must run first for the capture
 * areas to be set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GUI_joystics_placeElements : MonoBehaviour
{
	private float screenHeight;
	private float screenWidth;
	private float partOfScreen = 0.35f;
	private float baseElementSize;
	private GUI_joystics_JS joyControl;
	private float pagging;
	public virtual void Start()
	{
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		baseElementSize = screenHeight * partOfScreen;
		joyControl = GetComponent<GUI_joystics_JS>();
		pagging = GUI_manager.I.pagging * 2;
		GUITexture item = null;
		float koef;
		float width;
		float height;
		Rect pixInset;
		item = transform.Find("GUI_move_base").gameObject.GetComponent<GUITexture>();
		// Width keeps the texture's aspect ratio and height always equals the size factor. A
		// 512x256 texture on a 1080-high screen gives 756x378.
		koef = (float)item.texture.width / (float)item.texture.height;
		width = baseElementSize * koef;
		height = width / koef;
		pixInset = new Rect(pagging, pagging, width, height);
		item.pixelInset = pixInset;
		joyControl.baseRect = pixInset;
		Rect baseInset = pixInset;
		item = transform.Find("GUI_move_dot").gameObject.GetComponent<GUITexture>();
		koef = (float)item.texture.width / (float)item.texture.height;
		width = baseElementSize * 0.3f * koef;
		height = width / koef;
		// The dot is 30% of the base size and sits centred inside the base.
		pixInset = new Rect(pagging + (baseInset.width - width) * 0.5f, pagging + (baseInset.height - height) * 0.5f, width, height);
		item.pixelInset = pixInset;
		joyControl.dot = item;
		item = transform.Find("GUI_jump").gameObject.GetComponent<GUITexture>();
		koef = (float)item.texture.width / (float)item.texture.height;
		width = baseElementSize * 0.7f * koef;
		height = width / koef;
		pixInset = new Rect(screenWidth - pagging - width, pagging, width, height);
		item.pixelInset = pixInset;
		joyControl.jumpTex = item;
		Rect jumpIns = pixInset;
		joyControl.jumpRect = pixInset;
		item = transform.Find("GUI_pawR").gameObject.GetComponent<GUITexture>();
		koef = (float)item.texture.width / (float)item.texture.height;
		width = baseElementSize * 0.5f * koef;
		height = width / koef;
		// A negative width anchored at the right margin draws the paw mirrored. The hit rect below
		// covers the same pixels with a positive width.
		pixInset = new Rect(screenWidth - pagging, pagging + jumpIns.height + pagging * 0.5f, -width, height);
		item.pixelInset = pixInset;
		joyControl.rPawTex = item;
		Rect pawRIns = pixInset;
		joyControl.rightPawRect = new Rect(screenWidth - pagging - width, pagging + jumpIns.height + pagging * 0.5f, width, height);
		item = transform.Find("GUI_pawL").gameObject.GetComponent<GUITexture>();
		koef = (float)item.texture.width / (float)item.texture.height;
		width = baseElementSize * 0.5f * koef;
		height = width / koef;
		// Adding the negative pawRIns.width puts the left paw just left of the right one, half a
		// margin apart. Its y is a quarter of the jump height lower.
		pixInset = new Rect(screenWidth + pawRIns.width - pagging * 1.5f - width, pagging * 1.5f + jumpIns.height * 0.75f, width, height);
		item.pixelInset = pixInset;
		joyControl.lPawTex = item;
		joyControl.leftPawRect = pixInset;
		joyControl.initValues();
	}
}
