using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject levelComplete;
	public GameObject levelWin;

	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetString("levelStatus")=="c")
		{
			AudioSource.PlayClipAtPoint(Resources.Load("NEXTLEVEL") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		levelComplete.SetActive(true);
		}
		if(PlayerPrefs.GetString("levelStatus")=="w")
		{
			levelWin.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
