using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitch : MonoBehaviour 
{
    public float fadeSpeed; //How fast the scene will be darkened
	bool sceneStarting = true; //Will the scene start?
    GameObject player;

	void Awake () 
	{
        //The pixel size of this gameobject is the pixel size of the screen. We need to insert it into the texture variable
        GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        player = GameObject.FindWithTag("Player");
	}

	void Update ()
	{

        //Start the scene with a fade to transparent, game over with fade to black
		if(sceneStarting)
        {
			StartScene();
        }
        // Once the hero is dead, EndScene runs every frame until the scene changes.
        if (player.GetComponent<HeroController>().isDead)
        {
            EndScene();
        }
	}
	
	void FadeToClear()
	{
        //Lerping over color
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	void FadeToBlack()
	{
        //Lerping over color
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.black, fadeSpeed * Time.deltaTime);
	}

	void StartScene()
	{
        //Fade in until the scene is fully transparent
		FadeToClear();
		
		if(GetComponent<GUITexture>().color.a <= 0.05f)
		{
			GetComponent<GUITexture>().color = Color.clear; //Resets the alpha
			// The overlay stays disabled until EndScene turns it back on.
			GetComponent<GUITexture>().enabled = false; //Disables the fade so the player an move
			sceneStarting = false; //We're no longer fading in
		}
	}


	public void EndScene ()
	{
        GetComponent<GUITexture >().enabled = true; //Enable the fading effect
		
		FadeToBlack();
		
		// The game-over scene loads once the fade reaches 0.95 alpha instead of waiting for full
		// black.
		if(GetComponent<GUITexture>().color.a >= 0.95f)
		{
            //Load the Game Over screen
            SceneManager.LoadScene("GameOver");
		}
	}
}
