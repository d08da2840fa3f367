/*
 * Draws a tachometer for the BuggyCar on the same object. The needle is rotated around the dial
 * centre by 0.1° per RPM from −150°, clamped at 90°. The gear is shown in green, or "N" in red for
 * gear 0, with the speed written on top.
 */
using UnityEngine;

public class BuggyGUI : MonoBehaviour {
	public Texture2D arrow;
	public Texture2D tachoMeter;
	public GUISkin skin;

	private int gear;
	private float thisAngle = -150f;

	void OnGUI()
	{
		GUI.skin = skin;
		BuggyCar car = transform.GetComponent<BuggyCar>();

		gear = car.currentGear;
		thisAngle = car.motorRPM / 10f - 150f; 						// -150 - 90, goes from 0RPM to 2400RPM
		thisAngle = Mathf.Clamp (thisAngle, -150f, 90);

		GUI.BeginGroup(new Rect(Screen.width - 260, Screen.height - 260, 800, 600));

			GUI.Label (new Rect (16f, 16f, 250, 250), tachoMeter);

			Matrix4x4 mat = GUI.matrix;
			Vector2 pivot = new Vector2(141f, 141f);
			// RotateAroundPivot changes GUI.matrix, so it is saved first and restored after the
			// needle, keeping the later labels upright.
			GUIUtility.RotateAroundPivot(thisAngle, pivot);
			Rect pos = new Rect(16f, 16f, 250, 250);
			GUI.DrawTexture(pos, arrow);
			GUI.matrix = mat;
			if (gear > 0) {
				GUI.color = Color.green;
				GUI.Label (new Rect (180f, 165f, 250, 250), ""+gear);
			}
		    else {
				GUI.color = Color.red;
				GUI.Label (new Rect (180f, 165f, 250, 250), "N");
			}

		GUI.color = Color.yellow;
		GUI.Label (new Rect (110f, 100f, 100f, 30f), (int)car.speed+" KM/H");

		GUI.EndGroup();
	}
}
