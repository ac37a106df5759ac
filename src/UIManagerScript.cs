using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManagerScript : MonoBehaviour {
	
	Text scoreText; //Text for the score. ScoreText
	Text highscoreText; //Text for the highscore, HighscoreText
	Image coalCooldown; //CoalCooldown
	Image explosionCooldown; //ExplosionCooldown
	Image smokeCooldown; //SmokeCooldown
	Image meteorCooldown; //MeteoriteCooldown
	
	ExplosionScript explosion;
	CoalFieldIndicator coal;
	SmokeTrailAbility smoke;
	MeteoriteIndicator meteor;
    Image introScreen;
    public Sprite[] sprites; //Each cooldown sprite has an active and and inactive sprite
    public Sprite[] introScreens; //Screenshots for the various skills
    int screenCounter = 0;//Counts which screenshot we're currently at
    GameObject introscreenObject; //IntroScreens gameobject holding all screehshots
    GameObject next; //Next Button
    GameObject help; //Help Button
    GameObject helpButton; //Another Help Button
    GameObject startButton; //Start Button
	
    //Setup
	void Awake()
	{
		// Fields are found by scene name, so the objects named here must exist in that scene or
		// these lookups fail.
		if (SceneManager.GetActiveScene().name == "Gameplay")
        {

            highscoreText = GameObject.Find("HighscoreText").GetComponent<Text>();
            scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
            coalCooldown = GameObject.Find("CoalCooldown").GetComponent<Image>();
            explosionCooldown = GameObject.Find("ExplosionCooldown").GetComponent<Image>();
            smokeCooldown = GameObject.Find("SmokeCooldown").GetComponent<Image>();
            meteorCooldown = GameObject.Find("MeteoriteCooldown").GetComponent<Image>();

            //Grabs the ability cooldowns from the skills
            explosion = GameObject.Find("ExplosionAbility").GetComponent<ExplosionScript>();
            coal = GameObject.Find("CoalFieldIndicator").GetComponent<CoalFieldIndicator>();
            meteor = GameObject.Find("MeteoriteIndicator").GetComponent<MeteoriteIndicator>();
            smoke = GameObject.Find("SmokeAbility").GetComponent<SmokeTrailAbility>();
        }
        if (SceneManager.GetActiveScene().name == "TitleScreen")
        {
			// These objects must be found before they are deactivated, because GameObject.Find
			// does not see inactive objects.
			introscreenObject = GameObject.Find("IntroScreens");
			next = GameObject.Find("Next");
            introScreen = GameObject.Find("IntroScreens").GetComponent<Image>();

            //Disable everything besides the Title screen
            GameObject.Find("IntroScreens").SetActive(false);
            GameObject.Find("Next").SetActive(false);
            help = GameObject.Find("Help");
			help.SetActive(false);
			// "Button (1)" and "Button" are the scene's object names for the help and start
			// buttons.
			helpButton = GameObject.Find ("Button (1)");
			startButton = GameObject.Find ("Button");
        }
    }

	void Update()
	{
        // A on the title screen steps through the same intro sequence as the start button.
        if (SceneManager.GetActiveScene().name == "TitleScreen")
        {
            //Making the input available for the title screen, to ease the usage
            if (Input.GetButtonDown("A Button"))
            {
                StartGame();
            }
        }
		//visuals for gameplay
		if (SceneManager.GetActiveScene().name == "Gameplay")
		{
			//UI score handling
			scoreText.text = "Score: " + GameValueManager.score;
			highscoreText.text = "Highscore: " + GameValueManager.highscore;

            //Uses brighter sprites when cooldowns are finished
            //Uses slightly dimmer opacity when cooldown
			if (coal.cooldownTimer <= 0)
			{
				coalCooldown.sprite = sprites[0];
				Color c = Color.white;c.a = 1f;
				coalCooldown.color = c;
			}
			else
			{
				coalCooldown.sprite = sprites[1];
				Color c = Color.white;c.a = 0.15f;
				coalCooldown.color = c;
			}
			
			if (explosion.cooldownTimer <= 0)
			{
				explosionCooldown.sprite = sprites[2];
				Color c = Color.white;c.a = 1f;
				explosionCooldown.color = c;
			}
			else
			{
				explosionCooldown.sprite = sprites[3];
				Color c = Color.white;c.a = 0.15f;
				explosionCooldown.color = c;
			}
			
			if (meteor.cooldownTimer <= 0)
			{
				meteorCooldown.sprite = sprites[4];
				Color c = Color.white;c.a = 1f;
				meteorCooldown.color = c;
			}
			else
			{
				meteorCooldown.sprite = sprites[5];
				Color c = Color.white;c.a = 0.15f;
				meteorCooldown.color = c;
			}
			
			if (smoke.cooldownTimer <= 0)
			{
				smokeCooldown.sprite = sprites[6];
				Color c = Color.white;c.a = 1f;
				smokeCooldown.color = c;
			}
			else
			{
				smokeCooldown.sprite = sprites[7];
				Color c = Color.white;c.a = 0.15f;
				smokeCooldown.color = c;
			}
		}
	}

	public void StartGame()
	{
		//Skill button sequence screens for each skill image
		if (screenCounter == 0) //Skill 1 fireball
        {
			//Change visibility of gameobjects
			helpButton.SetActive(false);
			startButton.SetActive(false);
			introscreenObject.SetActive(true);
			next.SetActive(true);
			GameObject.Find ("Next").SetActive(true);
			//Change sprite
			introScreen.sprite = introScreens[0];
			screenCounter++;
		}
        
		else if (screenCounter == 1) //Skill 2 insence
		{
			introScreen.sprite = introScreens[1];
			screenCounter++;
		}
        
		else if (screenCounter == 2) //Skill 3 meteorite
		{
			introScreen.sprite = introScreens[2];
			screenCounter++;
		}
        
		else if (screenCounter == 3) //Skill 4 bomb
		{
			introScreen.sprite = introScreens[3];
			screenCounter++;
		}
		else if (screenCounter == 4) //Start game after cycling through skill screens
		{
			SceneManager.LoadScene ("Gameplay");
		}
	}

    //Open Help and close Title Screen
	public void DisplayHelp()
	{
		// Shows help and the title buttons in turn, so only one of the two is visible at a time.
		if (help.activeSelf) //If Help is shown close
		{
			help.SetActive(false);
			startButton.SetActive(true);
			helpButton.SetActive(true);
		}
		else // If not shown show help and hide other buttons
		{
			help.SetActive(true);
			startButton.SetActive(false);
			helpButton.SetActive(false);
		}
	}

}
