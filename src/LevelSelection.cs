/*
 * Level selection screen: Awake keeps the saved LevelOpen count between 1 and 5, Start reveals
 * that many level entries under levels and shows an ad, and the buttons load scenes by index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public bool check;
	public	GameObject backBtn;
	public GameObject loading;
	private RaycastHit hit;
	public GameObject levels;
	[Range(0,10)]
	public int levelOpen;
	public AudioClip bsound;
	void Awake(){
		// With no level finished yet LevelOpen reads 0, and becomes 1.
		if (PlayerPrefs.GetInt ("LevelOpen")==0) {
			PlayerPrefs.SetInt ("LevelOpen", 1);
		}
		// Caps the count at 5, so at most five entries are unlocked.
		if(PlayerPrefs.GetInt ("LevelOpen")>=5){
			PlayerPrefs.SetInt ("LevelOpen", 5);
			
			
		}
		levelOpen =	PlayerPrefs.GetInt ("LevelOpen");
	}
	// Use this for initialization
	void Start () {
		// With LevelOpen at 3, children 0 to 2 of levels get their second child hidden. levels
		// needs at least levelOpen children, each with at least two children of its own.
		for (int i =0; i<levelOpen; i++) {
			
			levels.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
		}
		UnityEngine.Advertisements.Advertisement.Show();

	}
	
	// Update is called once per frame
	void Update () {
		// Escape and OnBackClicked both load the previous scene index.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(Application.loadedLevel-1);

	}

	public void OnLevelSelected(int levelNum)
	{
		GetComponent<AudioSource>().PlayOneShot (bsound);
		loading.SetActive (true);
		Application.LoadLevel (levelNum);

	}
	
	public void OnBackClicked(){

		Application.LoadLevel(Application.loadedLevel-1);

	}
	

}
