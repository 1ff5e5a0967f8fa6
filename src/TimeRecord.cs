/*
 * Shows a running timer at the top centre of the screen. The clock restarts whenever the component
 * is enabled and stops advancing while the static stopRecordingTime flag is set.
 */
using UnityEngine;

public class TimeRecord : MonoBehaviour {
	
	public static float scoreTime = 0;
	float startTime;
	
	public GUISkin PortalRunSkin;

	public static bool stopRecordingTime;

	void Start() 
	{ 

	}
	
	void OnEnable() 
	{
		startTime = Time.time;
		scoreTime = 0.0f;
	}
	
	void Update() 
	{
		if(!stopRecordingTime)
		{
		scoreTime = Time.time - startTime;
		}
		
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect (Screen.width/2 - 250, 10, 500, 30), FormatTime(scoreTime), PortalRunSkin.GetStyle("Title"));
	}
	
	string FormatTime(float fTime) // retourne le temps en string
	{
		System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(fTime);
		// Only the minutes and seconds are used. For example, 125.7 s gives 02:05.
		return string.Format("{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
	}
}
