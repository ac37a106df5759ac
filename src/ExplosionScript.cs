using UnityEngine;

public class ExplosionScript : MonoBehaviour {

	public GameObject explosion; // The explosion object to set off
	public float cooldown; //Cooldown timer for the ability

	[HideInInspector]
	public float cooldownTimer;

	// Update is called once per frame
	void Update () {
		cooldownTimer -= Time.deltaTime;
	}

	public void Fire()
	{
		//If not on cooldown set off an explosion at the hero and start the cooldown
		if (cooldownTimer <= 0f)
		{
			Instantiate (explosion, transform.position, Quaternion.identity);
			cooldownTimer = cooldown;
		}
	}
}
