// Stand-in for the NGUI widgets the menu and HUD use: plain values, nothing drawn.
// A slider's change is not wired here: the host calls the method that the scene wires to it.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public float value;//0..1
}
