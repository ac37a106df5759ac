using UnityEngine;

public class Enemy : MonoBehaviour {

	public float speed; //Movement speed when chasing or running away
	public float damage; //Damage dealt to the hero on contact
	public float appearTime; //Time the enemy stands still after it is created
	public float fearTime; //Time the enemy runs away once feared

	EnemyState state = EnemyState.Appearing;
	float stateTimer;
	Rigidbody2D rigidbody2d;
	GameObject player;

	void Start () {
		rigidbody2d = GetComponent<Rigidbody2D>();
		player = GameObject.FindWithTag("Player");
		// Appearing lasts appearTime from the first frame
		stateTimer = appearTime;
	}

	void FixedUpdate () {
		//Appearing and feared end after their time, then the enemy chases
		stateTimer -= Time.deltaTime;
		// Once the timer runs out the state stays Chasing until Fear sets it again
		if (stateTimer <= 0f)
		{
			state = EnemyState.Chasing;
		}
		// Needs an object tagged Player in the scene, found once in Start
		Vector2 toHero = player.transform.position - transform.position;
		if (state == EnemyState.Appearing)
		{
			rigidbody2d.velocity = Vector2.zero;
		}
		else if (state == EnemyState.Chasing)
		{
			// normalized is zero when standing on the hero, so the enemy stops there
			rigidbody2d.velocity = toHero.normalized * speed;
		}
		else
		{
			rigidbody2d.velocity = toHero.normalized * -speed;
		}
	}

	public void Fear()
	{
		state = EnemyState.Feared;
		stateTimer = fearTime;
	}

	/// <summary>
	/// Only on entering contact, so a hero that stays in contact is hit once; an Appearing or
	/// Feared enemy never hurts
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		//Only a chasing enemy hurts the hero
		if (state == EnemyState.Chasing && other.tag == "Player")
		{
			player.GetComponent<HeroController>().TakeDamage(damage);
		}
	}
}
