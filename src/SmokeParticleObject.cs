/*
 * Smoke object that destroys itself after aliveTime seconds and calls Fear on any Enemy-tagged
 * collider entering its trigger.
 */
using UnityEngine;

public class SmokeParticleObject : MonoBehaviour {

	public float aliveTime;
	private float aliveTimer;
	
	void Start () {
		aliveTimer = aliveTime;
	}
	
	void Update () {
		aliveTimer -= Time.deltaTime;
		if (aliveTimer <= 0f)
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Enemy")
		{
			other.GetComponent<Enemy>().Fear();
		}
	}
}
