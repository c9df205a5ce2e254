/*
 * Message gives the text to every display whose thisDisplay matches. It shows the text at once and
 * fades it out after that display's delay. Awake must run first, because it sets the instance and
 * creates each message list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageManager : MonoBehaviour {

	public MessageDisplay[] displays;
	private static MessageManager instance;

	public static MessageManager Instance () {
		return instance;
	}

	public void Awake () {
		instance = this;
		foreach (MessageDisplay display in displays) {
			GameObject shadow = GameObject.Find(display.messageDisplay.name + "-DropShadow");
			// Linked only when the display asks for a shadow and an object named
			// <display>-DropShadow exists.
			if (display.dropShadow && shadow != null) display.dropShadowDisplay = shadow.GetComponent("SpriteText") as SpriteText;
			display.messages = new List<global::Message>();
		}
	}

	public void Message (string display, string text) {
		foreach (MessageDisplay messageDisplay in displays) {
			if (messageDisplay.thisDisplay == display) {
				global::Message message = new global::Message();
				message.text = text;
				message.color = messageDisplay.defaultColor;
				messageDisplay.messages.Add(message);
				Show(messageDisplay, message);
				StartCoroutine(Fade(messageDisplay, message));
			}
		}
	}

	private void Show (MessageDisplay messageDisplay, global::Message message) {
		messageDisplay.messageDisplay.Text = message.text;
		messageDisplay.messageDisplay.Color = message.color;
		if (messageDisplay.dropShadowDisplay != null) {
			Color shadowColor = messageDisplay.dropShadowDisplay.Color;
			// The shadow keeps its own colour and takes only the alpha, so it fades with the text.
			shadowColor.a = message.color.a;
			messageDisplay.dropShadowDisplay.Text = message.text;
			messageDisplay.dropShadowDisplay.Color = shadowColor;
		}
	}

	private IEnumerator Fade (MessageDisplay messageDisplay, global::Message message) {
		float fadeTime = Time.time + messageDisplay.fadeDelay;
		while (Time.time < fadeTime) yield return null;
		// Uses game time: fadeSpeed 2 fades from alpha 1 in 0.5 s, and with timeScale 0 it never
		// fades. Only the newest message is redrawn, so older ones fade unseen.
		while (message.color.a > 0) {
			message.color.a -= messageDisplay.fadeSpeed * Time.deltaTime;
			if (message.color.a < 0) message.color.a = 0;
			if (messageDisplay.messages[messageDisplay.messages.Count - 1] == message) Show(messageDisplay, message);
			yield return null;
		}
		messageDisplay.messages.Remove(message);
	}
}
