/*
 * Switches the main menu between its button group and three pop-ups (quit confirmation, settings,
 * info) by toggling which objects are active. It also handles the play, quit and rating actions.
 */
using UnityEngine;

public class mainmenucontroller : MonoBehaviour {
	public GameObject MenuButton,QuitPopUp,SettPopUp,InfoPopUp;
	// Use this for initialization
	void Start () {
		QuitPopUp.SetActive (false);
		SettPopUp.SetActive (false);
		MenuButton.SetActive (true);
		InfoPopUp.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void QuitButton(){
		QuitPopUp.SetActive (true);
		SettPopUp.SetActive (false);
		MenuButton.SetActive (false);
	}
	public void PlayButton(){
		Application.LoadLevel ("yazLevelSelect");
	}
	public void settButton(){
		QuitPopUp.SetActive (false);
		SettPopUp.SetActive (true);
		MenuButton.SetActive (false);
	}
	public void BackToMenu(){
		QuitPopUp.SetActive (false);
		SettPopUp.SetActive (false);
		MenuButton.SetActive (true);
		InfoPopUp.SetActive (false);
	}
	public void QuitIsYesButton(){
		Application.Quit ();
	}
	/// <summary>
	/// Unlike the other handlers, this only shows the info panel and leaves the menu buttons and
	/// other pop-ups as they are; BackToMenu hides it again.
	/// </summary>
	public void InfoButton(){
		InfoPopUp.SetActive (true);
	}
	public void Rate(){
		Application.OpenURL ("market://details?id=com.PrilaRen.MrRedaPlatformGame");
	}
}
