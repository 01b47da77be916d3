using UnityEngine;

public class Testing : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GameManager.Instance.currentLevel=1;
		// Level n lives at build index n + 1, so level 1 loads scene 2.
		Application.LoadLevel(GameManager.Instance.currentLevel + 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
