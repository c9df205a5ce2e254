/*
 * Holds the settings for one message display: a SpriteText target, a default colour, a build
 * direction, fade delay and speed, optional clipping, a drop-shadow offset, an optional scroll
 * container and an optional pool of reusable displays. Each PoolDisplay bundles one pooled object
 * with its transform and SpriteText.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolDisplay{
	public GameObject displayObject;
	public Transform displayTransform;
	public SpriteText display;
}

[System.Serializable]
public class MessageDisplay{
	public string thisDisplay = "New Display";
	public SpriteText messageDisplay;
	
	public Color defaultColor = Color.white;
		
	public BuildDirection buildDirection;
	
	public float fadeDelay;
	public float fadeSpeed;
	
	// NO CLIPPING!
	public bool clip = false;
	public Rect clippingRect;
	
	// DROP SHADOWS!
	// Drop Shadow Display
	public bool dropShadow = true;
	public Vector3 dropShadowOffset = new Vector3(1,-1,2);
	[HideInInspector]
	public SpriteText dropShadowDisplay;
	
	public bool useScrollContainer = false;
	[HideInInspector]
	public UIListItemContainer scrollContainer;
	
	[HideInInspector]
	public UIScrollList scrollList;
	
	public bool pool = false;
	public int poolSize;
	public List<PoolDisplay>displayPool;
	public List<Message> messages;
}
