using UnityEngine;

public class MeteoriteIndicator : MonoBehaviour {

	public GameObject meteorite; // The meteorite object to drop
	public float range; //Distance of the indicator from the hero
	public float cooldown; //Cooldown timer for the ability

	[HideInInspector]
	public bool isAiming;
	[HideInInspector]
	public float cooldownTimer;

	// Update is called once per frame
	void Update () {
		cooldownTimer -= Time.deltaTime;
		//Releasing B drops the meteorite where the indicator stands
		if (isAiming && !Input.GetButton("B Button"))
		{
			Instantiate (meteorite, transform.position, Quaternion.identity);
			isAiming = false;
			HeroController.isBusy = false;
			cooldownTimer = cooldown;
		}
	}

	public void Fire(Vector2 direction)
	{
		//If not on cooldown aim while the hero stands still, range units along the direction
		if (cooldownTimer <= 0f)
		{
			isAiming = true;
			HeroController.isBusy = true;
			transform.position = transform.parent.position + (Vector3)(direction * range);
		}
	}
}
