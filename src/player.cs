/*
 * Tracks the player's hp and gold and refreshes their labels every frame. It pauses the game with
 * Time.timeScale 0 while the start, dead, completion or pause panel is active. Trigger contacts
 * with tagged objects drain hp, collect gold, send the player into water or finish the level.
 * Collecting 100 gold removes the door lock and lets the door open the completion panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class player : MonoBehaviour {
	public int hp;
	public int gold;
	public GameObject hpDownParticle;
	public Text hpText;
	public Text GoldText;
	public Transform[] WaterRespawn;
	public Button BoostHpADSButton, ContAdsButton;
	public GameObject LvlBittiMiText,DoorLock,CompLvl,StarPanel,CharCanvas,DeadPanel,PauseMenu;
	// Use this for initialization
	void Start () {
		hp = 100;
		gold = 0;
		LvlBittiMiText.SetActive (false);
		CompLvl.SetActive (false);
		StarPanel.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		hpText.text="%" + hp;
		GoldText.text=string.Empty+gold;
		if (StarPanel.activeInHierarchy || DeadPanel.activeInHierarchy || CompLvl.activeInHierarchy || PauseMenu.activeInHierarchy ) {
			Time.timeScale = 0;
			CharCanvas.SetActive (false);
		}
		else if(!StarPanel.activeInHierarchy){
			Time.timeScale = 1;
			CharCanvas.SetActive (true);
		}
		// Below 26 the label turns red, so 25 is the highest hp shown in red.
		if (hp < 26) {
			hpText.color = Color.red;
		} else {
			hpText.color = Color.black;
		}
		if (hp <= 0) {
			Time.timeScale = 0;
			hp = 0;
			DeadPanel.SetActive (true);
		}
		// Each coin adds 10 in OnTriggerEnter2D, so the lock is removed after the tenth coin.
		if (gold == 100) {
			Destroy (DoorLock);
		}
	}
	void OnTriggerStay2D(Collider2D collision){
		if (collision.gameObject.tag == "Enemy") {
			Instantiate (hpDownParticle, this.gameObject.transform.position, this.gameObject.transform.rotation);
			// OnTriggerStay2D runs on every physics step while the colliders overlap, so an enemy
			// drains one hp per step.
			hp-=1;
		}
		if (collision.gameObject.tag == "EnemyDead") {
			hp-=100;
		}
		if (collision.gameObject.tag == "DoorLock" && gold < 100) {
			StartCoroutine (DoorLockTextWait ());
		}
		if (collision.gameObject.tag == "Door" && gold == 100) {
			CompLvl.SetActive (true);
		}
		if (collision.gameObject.tag == "Water") {
			// The water object's name must be an integer index into WaterRespawn; a name of "2"
			// moves the player to WaterRespawn[2].
			int respawnIndex = int.Parse (collision.gameObject.name);
			hp = 0;
			this.gameObject.transform.position = WaterRespawn [respawnIndex].transform.position;
		}
	}
	void OnTriggerEnter2D(Collider2D collision){
		if (collision.gameObject.tag == "Gold") {
			gold += 10;
			Destroy (collision.gameObject);
		}
	}
	IEnumerator DoorLockTextWait(){
		LvlBittiMiText.SetActive (true);
		yield return new WaitForSeconds (2f);
		LvlBittiMiText.SetActive (false);
	}
	public void CompLvlNextButton	(){
		PlayerPrefs.SetInt((int.Parse (Application.loadedLevelName)+1).ToString(),1);
		Application.LoadLevel ("yazLevelSelect");
	}
	public void LvlSelectMenuButton(){
		Application.LoadLevel ("yazLevelSelect");
	}
	public void StarPlayButton(){
		StarPanel.SetActive (false);
	}
	public void RetrtLvlButton(){
		Application.LoadLevel (Application.loadedLevel);
	}
	public void PauseGame(){
		PauseMenu.SetActive (true);
	}
	public void BackToGameButton(){
		PauseMenu.SetActive (false);
	}
	public void End_Level_Go_Next_Level_Button(){
		Application.LoadLevel (Application.loadedLevel+1);
		PlayerPrefs.SetInt((int.Parse (Application.loadedLevelName)+1).ToString(),1);
		Advertisement.Show ("gecis");
	}
}
