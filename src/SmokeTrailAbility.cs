using UnityEngine;

public class SmokeTrailAbility : MonoBehaviour {

	public GameObject smokeParticleObject; // The smoke particle object to instantiate
	public float deployRate; //Rate of smoke object deployment
	public float activeTime; //Amount of time smoke object is activated
	public float cooldown; //Cooldown timer for the ability

	bool isFired;
	float activeTimer, deployTimer;
	[HideInInspector]
	public float cooldownTimer;

	// Update is called once per frame
	void Update () {
		//Count the skill cooldown and the active time for the skill
		cooldownTimer -= Time.deltaTime;
		activeTimer -= Time.deltaTime;
		// Runs every frame once the active time ends, so StopSong(4) is called repeatedly while
		// idle.
		if (activeTimer <= 0)
		{
			isFired = false;
            AudioController.StopSong(4);
		}
		deployTimer -= Time.deltaTime;
		// While active, one smoke object is left every deployRate seconds at the hero's position.
		if (isFired && deployTimer <= 0f)
		{
			DeploySmokeObject();
		}
	}

	void DeploySmokeObject ()
	{//Makes the instantiation of the smoke particle in a subsequent rate
		Instantiate (smokeParticleObject, transform.position, Quaternion.identity);
		deployTimer = deployRate;
	}

	public void Fire()
	{
        //If not on cooldown play the sound, start the cooldown and activate the skill
		if (cooldownTimer <= 0f)
		{
            AudioController.PlaySong(4);
			cooldownTimer = cooldown;
			activeTimer = activeTime;
			isFired = true;
		}
	}
}
