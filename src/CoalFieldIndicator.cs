using UnityEngine;

public class CoalFieldIndicator : MonoBehaviour {

	public GameObject coalField; // The coal field object to lay
	public float cooldown; //Cooldown timer for the ability

	[HideInInspector]
	public bool isAiming;
	[HideInInspector]
	public float cooldownTimer;

	// Update is called once per frame
	void Update () {
		cooldownTimer -= Time.deltaTime;
		//Releasing X lays the coal field where the indicator stands
		if (isAiming && !Input.GetButton("X Button"))
		{
			Instantiate (coalField, transform.position, Quaternion.identity);
			isAiming = false;
			HeroController.isBusy = false;
			cooldownTimer = cooldown;
		}
	}

	public void Fire()
	{
		//If not on cooldown aim while the hero stands still
		if (cooldownTimer <= 0f)
		{
			isAiming = true;
			HeroController.isBusy = true;
		}
	}
}
