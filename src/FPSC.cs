/*
 * Counts frames and, once more than updateInterval real seconds have passed, sets fps to frames
 * divided by elapsed time (30 frames in 0.5 s gives 60). The GUIText is refreshed every frame.
 */
using UnityEngine;

public class FPSC : MonoBehaviour {
	public GUIText FPSText;                     // Displays the FPS counter

	public float updateInterval = 0.5f;         // For FPS measurements

	double lastInterval;
	int frames = 0;
	float fps;

	void  Start (){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	void  Update (){
		++frames;
		double timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval){
			fps = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}

		FPSText.text = "FPS : " + fps.ToString("f2");
	}
}
