using UnityEngine;

public class mapSelectCtrl : MonoBehaviour {


	// Use this for initialization
	void Start () {
				

	}

	// Update is called once per frame
	void Update () {
				  
	}
	/// <summary>
	/// Loads the yazLevelSelect scene by name, so that scene must be in the build.
	/// </summary>
	public void yaz(){
		Application.LoadLevel ("yazLevelSelect");
	}
}
