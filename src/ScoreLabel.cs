using UnityEngine;

public class ScoreLabel : MonoBehaviour {

	public float lifeTime;
	float timer;

	// Update is called once per frame
	void Update () {
		// Z grows by 1 each frame along with the small upward drift.
		transform.position += new Vector3(0f, 0.01f, 1f);
		// Lives lifeTime seconds, plus at most one frame.
		if (timer < lifeTime)
		{
			timer += Time.deltaTime;
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
