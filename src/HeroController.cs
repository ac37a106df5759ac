using UnityEngine;

public class HeroController : MonoBehaviour
{
	//Attributes
	public float health; //Current health of the hero
	public float maxhealth; //Maximum health of the hero
	public float movementSpeed;

    //Booleans to check for hero states
    [HideInInspector]
	public static bool isBusy; //Is the hero busy trying to use a skill
	/// <summary>
	/// Static, so the last HeroController to run Update sets it for every reader.
	/// </summary>
	public static Vector2 movementInput; //Vector2 input from left analog stick

	public static Animator anim;

	//Dash attributes
	public float dashRegenTime; //Amount of time it takes to restore a charge
	public float dashActiveTime; //Amount of time a dash preserves activity
	public float dashSpeed; //Speed multiplier of a dash
	public int maxDashCharges; //Max. amount of dash charges a hero may have

	public GameObject life;
	public SpriteRenderer heroSpriteRenderer;

    [HideInInspector]
    public bool isDead;

    //Input from right analog stick
    private Vector2 fireInput;

    //Inits
	private Rigidbody2D rigidbody2d;
	private FireballAbility fireball;
	private SmokeTrailAbility smokeT;
	private CoalFieldIndicator coalFieldIndicate;
	private MeteoriteIndicator meteoriteIndicate;
	private ExplosionScript explosion;

    //Local dash attributes
	private int dashCharges; //Amount of dash charges the hero currently has
	private float dashRegenTimer; //Timer for a single dash charge restore
	private float dashActiveTimer; //Timer for the dash active time
	private bool isDashing; //Is the hero currently dashing

	// Grabs the physics body and the abilities from the hero at game start
	private void Awake()
	{
		rigidbody2d = GetComponent<Rigidbody2D>();
		fireball = GetComponentInChildren<FireballAbility>();
		smokeT = GetComponentInChildren<SmokeTrailAbility>();
		anim = GetComponentInChildren<Animator>();
		coalFieldIndicate = GetComponentInChildren<CoalFieldIndicator>();
		meteoriteIndicate = GetComponentInChildren<MeteoriteIndicator>();
		explosion = GetComponentInChildren<ExplosionScript>();
		// Starts with 3 charges regardless of maxDashCharges; regeneration only tops up to
		// maxDashCharges.
		dashCharges = 3;
        isDead = false;
	}

	void Start(){
		// maxhealth is taken from the starting health, so any value set for maxhealth before play
		// is overwritten.
		maxhealth = health;
	}

	private void Update()
	{
		// Scales the life bar by the hero's own x scale times health/maxhealth, so at 30 of 60
		// health the bar is half the hero's width.
		life.gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * (health / maxhealth), gameObject.transform.localScale.y, gameObject.transform.localScale.z);

		// While dashing, stick input is not re-read, so the dash keeps the direction held when it
		// started.
		if (!isDashing)
		{
			// Update current horizontal and vertical input values for the movement of the hero
			movementInput = new Vector2(Input.GetAxisRaw("LeftStickX"), 
                                        Input.GetAxisRaw("LeftStickY") * -1f) * movementSpeed; // Set the movement input from the left analog stick.

			// We also need to update the firing input values for the hero
			fireInput = new Vector2(Input.GetAxisRaw("RightStickX"), 
                                    Input.GetAxisRaw("RightStickY") * -1f); // Set the firing input from the right analog stick.

            //Flip the sprite if we're moving to the left side. (input.x < 0)
            heroSpriteRenderer.flipX = (movementInput.x < 0);

            //If the character is moving play the foot step sounds
            if (rigidbody2d.velocity.magnitude > 2f && !AudioController.footstepAudio.isPlaying)
            {
                AudioController.footstepAudio.volume = Random.Range(0.8f, 1f);
                AudioController.footstepAudio.pitch = Random.Range(0.8f, 1.1f);
                AudioController.footstepAudio.Play();
            }
        }

		// Holding B while the meteorite indicator aims and is off cooldown fires it along the
		// movement direction even if the hero is busy.
		if (meteoriteIndicate.isAiming && Input.GetButton("B Button") && !(meteoriteIndicate.cooldownTimer > 0))
		{
			meteoriteIndicate.Fire(movementInput.normalized);
            //Freeze the hero when the skill is used
            rigidbody2d.velocity = Vector2.zero;
            anim.SetFloat("inputV", 0);
            anim.SetFloat("inputH", 0);
		}
		if (coalFieldIndicate.isAiming && Input.GetButton("X Button") && !(coalFieldIndicate.cooldownTimer > 0))
		{
			coalFieldIndicate.Fire();
            //Freeze the hero when the skill is used
            rigidbody2d.velocity = Vector2.zero;
			anim.SetFloat("inputV", 0);
			anim.SetFloat("inputH", 0);
		}

        // Only fire and use skills while the hero is not busy
        if (!isBusy)
        {
			if (fireInput.magnitude > 0)
			{
				// The right stick aim is normalized, so fireball direction ignores how far the
				// stick is pushed.
				fireball.Fire(fireInput.normalized); // Fire in the direction of the fire input. //
                //Flip the sprite if we're facing to the left side. (input.x < 0)
                heroSpriteRenderer.flipX = (fireInput.x < 0);
			}

            //Check skill input
			if (Input.GetButtonDown("Y Button"))
			{
				smokeT.Fire();
			}
			else if (Input.GetButton("X Button"))
			{
				coalFieldIndicate.Fire();
                rigidbody2d.velocity = Vector2.zero;
			}
			else if (Input.GetButton("B Button"))
			{
				meteoriteIndicate.Fire(movementInput.normalized);
				rigidbody2d.velocity = Vector2.zero;
			}
			else if (Input.GetAxisRaw("Left trigger") > 0.25f)
			{
				Dash();
			}
			else if (Input.GetButton("A Button"))
			{
				explosion.Fire();
			}
		}

        //Count the dash cooldown and restore charges
		dashRegenTimer -= Time.deltaTime;
		// Only one charge returns per dashRegenTime, counted from the dash that spends a full set.
		if (dashRegenTimer <= 0f && dashCharges < maxDashCharges)
		{
			dashCharges += 1;
			dashRegenTimer = dashRegenTime;
		}

        //Count the active time for dashing and finish the dash
		dashActiveTimer -= Time.deltaTime;
		// The screenshake fires once, on the frame the active timer runs out while a dash is on.
		if (dashActiveTimer <= 0f)
		{
			if (isDashing)
			{
				SFXManager.addScreenshake(0.2f);
			}
			isDashing = false;
		}
	}

	private void FixedUpdate()
	{
		// While busy, velocity is not written here, so whatever the skill set (such as zero) stays
		// in place.
		if (!isDashing && !isBusy)
		{
			// Update velocity of the hero, based on movement and movement speed
			rigidbody2d.velocity = movementInput;
		}
		else if (!isBusy)
		{
			//Update hero velocity for dash, with higher dashspeed multiplier
			rigidbody2d.velocity = movementInput * dashSpeed;
		}

		//Check if the hero is busy, set animation vars accordingly
		if (!isBusy)
		{
			// inputV gets the x input and inputH the y input; the animator parameters depend on
			// this pairing.
			anim.SetFloat("inputV", movementInput.x);
			anim.SetFloat("inputH", movementInput.y);
			anim.SetFloat("breath", fireInput.magnitude);
		}
	}

	public void TakeDamage(float damage)
	{
        //Play the damaged sound
        if (!AudioController.cryAudio.isPlaying)
        {
            AudioController.cryAudio.volume = Random.Range(0.8f, 1f);
            AudioController.cryAudio.pitch = Random.Range(0.8f, 1.1f);
            AudioController.cryAudio.Play();
        }

        //Subtract from health
		health -= damage;
        //Die if health gets to 0 or below
		if (health <= 0f) {
			Die ();
		}

	}

    public void Die()
	{
        //Set die to true when hero dies
        isDead = true;
	}

	private void Dash()
	{
        //If is not dashing and still has charges play the dash sound and trigger animation
		if (dashCharges > 0 && !isDashing)
		{
            AudioController.dashAudio.Play();
			anim.SetTrigger("dashing");
			isDashing = true;
			if (dashCharges >= maxDashCharges) dashRegenTimer = dashRegenTime;
			dashCharges -= 1;
			dashActiveTimer = dashActiveTime;
		}
	}


}
