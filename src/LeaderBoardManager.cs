using UnityEngine;

public class LeaderBoardManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Reads HomeManager.mute as last set, so the leaderboard follows the home screen's sound
		// setting.
		if (HomeManager.mute == 1)
		{
			GetComponent<AudioSource>().Stop();
		}
		else
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}

		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
