using UnityEngine;

public class FireballAbility : MonoBehaviour {

	public GameObject fireball; // The fireball object to launch
	public float speed; //Speed of a launched fireball
	public float fireRate; //Minimum time between two fireballs

	float fireTimer;

	// Update is called once per frame
	void Update () {
		fireTimer -= Time.deltaTime;
	}

	public void Fire(Vector2 direction)
	{
		//Launch a fireball from the hero along the direction, once per fireRate
		if (fireTimer <= 0f)
		{
			GameObject launched = Instantiate (fireball, transform.position, Quaternion.identity);
			launched.GetComponent<Rigidbody2D>().velocity = direction * speed;
			fireTimer = fireRate;
		}
	}
}
