public static class GameValueManager {

	public static int highscore; //Best score since the program started

	static int currentScore;

	//The highscore rises with the score and stays when the score is set back
	public static int score
	{
		get { return currentScore; }
		set
		{
			currentScore = value;
			if (currentScore > highscore)
			{
				highscore = currentScore;
			}
		}
	}
}
