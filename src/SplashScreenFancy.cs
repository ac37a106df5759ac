using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenFancy : MonoBehaviour {

    //Time it takes to scale in the splash screen
    public float fadeInTime;

	// Use this for initialization
	void Start () {
		transform.localScale = Vector2.zero;
	}
	
	// Update is called once per frame
	void Update () {

		// Scales from 0 to full size over fadeInTime seconds; the title screen loads after 6
		// seconds whatever fadeInTime is.
		float scale = Mathf.Clamp01 (Time.timeSinceLevelLoad / fadeInTime);
		transform.localScale = new Vector3(scale,scale,scale);
		//Go to the Title screen after 6 seconds
		if (Time.timeSinceLevelLoad > 6f)
        {
            SceneManager.LoadScene("TitleScreen");
        }
	}
}
