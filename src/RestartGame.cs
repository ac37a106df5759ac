/*
 * Reloads the Gameplay scene from scratch whenever Restart is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour {

	public void Restart()
	{
		SceneManager.LoadScene("Gameplay");
	}
}
