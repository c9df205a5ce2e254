/*
 * Pairs a text with the colour it is shown in as one message.
 */
using UnityEngine;

public class Message {
	public string text;
	public Color color;
}
