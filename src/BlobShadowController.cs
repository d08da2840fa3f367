//still just prototype but it should be the corner stone for cast shadow in less affluent platform

using UnityEngine;

/// <summary>
/// Keeps a blob shadow from turning with its parent car.
/// </summary>
public class BlobShadowController : MonoBehaviour {
	//cached transform of the shadow
	private Transform mTransform;

	//tip
	//as the shadow is "cast" to the ground , there is no need to adjust 
	//the shadow to face the light
	//the thing we need to do is just stop the shadow rotate
	private void Start () {
		this.mTransform = this.transform;
	}

	/// <summary>
	/// Forward points straight down and up follows the parent's forward, so the shadow turns with
	/// the car's heading but never tilts.
	/// </summary>
	private void Update () {
		//try to make the shadow direction same with the player
		this.mTransform.rotation = Quaternion.LookRotation (-Vector3.up,mTransform.parent.forward );
	}
}
