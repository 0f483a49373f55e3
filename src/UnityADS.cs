/*
 * Shows Unity Ads rewarded videos on the "rewardedVideo" placement for two player buttons: an hp
 * boost and a continue after death. The result callbacks only set a flag when the ad is watched to
 * the end. Update then applies the pending reward, either hiding the start panel and adding 100 hp
 * or hiding the dead panel and resetting hp to 100. Update also enables both buttons only while
 * the placement is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityADS : MonoBehaviour {
    public player player;
    public GameObject PlayerObj;
    public bool HpBoost, Cont;
    // Use this for initialization
    void Start () {
        HpBoost = false;
        Cont = false;
        this.player = PlayerObj.GetComponent<player>();
    }
	
	// Update is called once per frame
	void Update () {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            this.player.BoostHpADSButton.interactable = true;
            this.player.ContAdsButton.interactable = true;
        }
        else if (!Advertisement.IsReady("rewardedVideo"))
        {
            this.player.BoostHpADSButton.interactable = false;
            this.player.ContAdsButton.interactable = false;
        }
        // Each flag is cleared right after it is applied, so one finished ad grants its reward
        // once.
        if (HpBoost)
        {
            this.player.StarPanel.SetActive(false);
            this.player.hp += 100;
            HpBoost = false;
        }
        if (Cont)
        {
            this.player.DeadPanel.SetActive(false);
            this.player.hp = 100;

            Cont = false;

        }
    }
    public void ShowAdStart()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    public void ShowAdCont()
    {
        var options = new ShowOptions { resultCallback = HandleContResult };
        Advertisement.Show("rewardedVideo", options);
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                HpBoost = true;
                Debug.Log("The Ad Finished");
                break;
            // Skipped or failed results leave the flags false, so no reward is given.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    void HandleContResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Cont = true;
                Debug.Log("The Ad Finished2");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
