/*
 * Draws this object's particles on the Gameplay sorting layer at order 4, set once at Start.
 */
using UnityEngine;

public class ParticleSystemManager : MonoBehaviour {

	protected ParticleSystem ps;

	void Start()
	{
		ps = GetComponent<ParticleSystem> ();
		ps.GetComponent<Renderer> ().sortingLayerName = "Gameplay";
		ps.GetComponent<Renderer> ().sortingOrder = 4;
	}

}
