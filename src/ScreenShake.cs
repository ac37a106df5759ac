/*
 * Registers itself with SFXManager, then each frame caps the added amplitude, jitters this object
 * around z -10 by it, and shrinks it 15%.
 */
using UnityEngine;

public class ScreenShake : MonoBehaviour {
	
	public float maxAmplitude;

	[HideInInspector]
	public float amplitude;
	
	// Use this for initialization
	void Start () {
		SFXManager.screenshake = this;
	}
	
	// Update is called once per frame
	void Update () {
		if (amplitude > maxAmplitude)
		{
			amplitude = maxAmplitude;
		}
		transform.position = new Vector3 (transform.position.x, transform.position.y, -10) + Random.insideUnitSphere * amplitude;
		if (amplitude > 0.0005f)
		{
			amplitude *= 0.85f;
		}
		else
		{
			// Snaps tiny values to zero so decay ends.
			amplitude = 0;
		}
	}
}
