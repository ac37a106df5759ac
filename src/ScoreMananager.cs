/*
 * Tracks GameValueManager.score: zeroed at scene start, raised by 50, 75 or 100 with a label
 * prefab spawned at the given position, plus one per whole second.
 */
using UnityEngine;

public class ScoreMananager : MonoBehaviour {

	public GameObject score50;
	public GameObject score75;
	public GameObject score100;

	int lastSecond;
	int currentSecond;

	// Use this for initialization
	void Start () {
		GameValueManager.score = 0;
	}

	public void Add50Score(Vector2 position)
	{
		GameValueManager.score += 50;
		Instantiate(score50, position, Quaternion.identity);
	}
	
	public void Add75Score(Vector2 position)
	{
		GameValueManager.score += 75;
		Instantiate(score75, position, Quaternion.identity);
	}

	public void Add100Score(Vector2 position)
	{
		GameValueManager.score += 100;
		Instantiate(score100, position, Quaternion.identity);
	}

    //Calculate the score over time
	public void FixedUpdate()
	{
		// Truncated seconds differ only across a second boundary, e.g. 2.98 to 3.00 gives 2 then
		// 3, so one point.
		lastSecond = currentSecond;
		currentSecond = (int)Time.timeSinceLevelLoad;
		
		if (lastSecond != currentSecond)
		{
			GameValueManager.score += 1;
		}
	}

}
