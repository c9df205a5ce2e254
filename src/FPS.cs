/*
 * Shows the average frame rate on the UI_FPS SpriteText and refreshes it every 0.4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour
{
    private float updateInterval = 0.4f;
    private float accum; 
    private int frames; 
    private float timeleft;

    private GameObject fps;
    private SpriteText fpsInst;

    public FPS()
    {
        timeleft = updateInterval;
    }

    // Find the text used for the display
    public virtual void Awake () {
        fps = GameObject.Find("UI_FPS");
        fpsInst = fps.GetComponent("SpriteText") as SpriteText;
    }
    
    // Update FPS value on interval
    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // This adds up each frame's rate scaled by timeScale and then averages those rates. For
        // example, three frames of 0.02 s at scale 1 each add 50, so the display shows 50.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0) { 
          fpsInst.Text = "FPS: " + (accum/frames).ToString("f0");
                    
          timeleft = updateInterval;
          accum = 0.0F;
          frames = 0;
        }
    }
}
