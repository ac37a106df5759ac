/*
 * Lets any code add shake to the one ScreenShake registered in its Start.
 */
using UnityEngine;

public static class SFXManager  {

	public static ScreenShake screenshake;


	public static void addScreenshake (float amount)
	{
		screenshake.amplitude += amount;
	}
	
}
