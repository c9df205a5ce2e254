// Stand-in for the EZGUI plug-in's controls as the game's scripts use them: texts, sprites with a
// frame animation, buttons that invoke a script's method when clicked (a hidden one does nothing),
// a progress bar, a radio button, the panel manager (it records the panel brought in and shows it)
// and the drag and drop events.
using UnityEngine;

public class SpriteText : MonoBehaviour {
	public string Text = "";
	public Color Color = Color.white;
}

public class PackedSprite : MonoBehaviour {
	public float width;
	public float height;
	public int frameCount = 64;
	public float frame;
	private float framerate = 30;
	private bool animating;
	private bool paused;

	public void PlayAnim(int index) {
		frame = 0;
		animating = true;
		paused = false;
	}

	public void SetFramerate(float fps) {
		framerate = fps;
	}

	public bool IsAnimating() {
		return animating;
	}

	public void PauseAnim() {
		paused = true;
	}

	public void UnpauseAnim() {
		paused = false;
	}

	// The animation runs on real time; PauseAnim stops it.
	internal override void Tick(float deltaTime, float realDeltaTime) {
		if (!animating || paused) return;
		frame += framerate * realDeltaTime;
		if (frame >= frameCount) animating = false;
	}
}

public interface IUIObject {
	string name { get; }
	bool DropHandled { get; set; }
	Transform transform { get; }
	GameObject gameObject { get; }
}

public class UIButton : MonoBehaviour, IUIObject {
	public string Text = "";
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	public bool DropHandled { get; set; }

	public void Copy(UIButton s) {
		Text = s.Text;
		scriptWithMethodToInvoke = s.scriptWithMethodToInvoke;
		methodToInvoke = s.methodToInvoke;
	}

	public void Click() {
		if (scriptWithMethodToInvoke != null && gameObject.active) Engine.Send(scriptWithMethodToInvoke, methodToInvoke, null);
	}
}

public class UIBtnChangePanel : UIButton {
}

public class UIProgressBar : MonoBehaviour {
	public float Value;
}

public class UIRadioBtn : UIButton {
	public int state;

	public void SetState(int n) {
		state = n;
	}
}

public class UIPanelManager : MonoBehaviour {
	public string currentPanel = "";

	public void BringIn(string panelName) {
		currentPanel = panelName;
		Transform panel = transform.Find(panelName);
		if (panel != null) panel.gameObject.SetActiveRecursively(true);
	}
}

public enum EZDragDropEvent {
	Begin,
	DROPPED_ON
}

public class EZDragDropParams {
	public EZDragDropEvent evt;
	public IUIObject dragObj;

	public EZDragDropParams(EZDragDropEvent evt, IUIObject dragObj) {
		this.evt = evt;
		this.dragObj = dragObj;
	}
}

public class UIScrollList : MonoBehaviour {
}

public class UIListItemContainer : MonoBehaviour {
}

public class EZScreenPlacement : MonoBehaviour {
}

public enum BuildDirection {
}
