/*
 * Drives a rewarded video ad for the player script. It requests an ad at start and again after
 * each close, enables the player's two ad buttons only while an ad is loaded, and applies a reward
 * when the ad reports one. The HpBoost and Cont flags record which button launched the ad, so the
 * reward handler knows whether to add 100 hp or revive the player.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class ReklamReward : MonoBehaviour {
    public GameObject playerObject;
    

    public player player;
    public bool HpBoost, Cont;
	// Use this for initialization
	void Start () {
        this.player = playerObject.GetComponent<player>();
        this.player.BoostHpADSButton.interactable = false;
        HpBoost = false;
        Cont = false;
        
          
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");

        YeniReklamAl(null, null);
        var reklamObjesi = RewardBasedVideoAd.Instance;
        // Removing before adding leaves exactly one subscription on the shared instance, even if
        // Start runs again.
        reklamObjesi.OnAdClosed -= this.YeniReklamAl;
        reklamObjesi.OnAdClosed += this.YeniReklamAl;
        
        reklamObjesi.OnAdRewarded -= this.OyuncuyuOdullendir;
        reklamObjesi.OnAdRewarded += this.OyuncuyuOdullendir;
        
    }
    /// <summary>
    /// The ad instance is shared and outlives this component, so the handlers are detached here.
    /// </summary>
    void OnDestroy () {
        RewardBasedVideoAd.Instance.OnAdClosed -= this.YeniReklamAl;
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.OyuncuyuOdullendir;
    }
	
	// Update is called once per frame
	void Update () {
        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            this.player.BoostHpADSButton.interactable = true;
            this.player.ContAdsButton.interactable = true;
        }
        else if (!RewardBasedVideoAd.Instance.IsLoaded())
        {
            this.player.BoostHpADSButton.interactable = false;
            this.player.ContAdsButton.interactable = false;
        }

    }

    void YeniReklamAl(object sender, System.EventArgs args)
    {
        var reklamObjesi = RewardBasedVideoAd.Instance;

        AdRequest istek = new AdRequest.Builder()
            .Build();
        reklamObjesi.LoadAd(istek, "YOUR_REWARDED_AD_UNIT_ID");

    }

    void OyuncuyuOdullendir(object sender, Reward odul)
    {
        if (HpBoost)
        {
            // This adds to the current hp, so 80 becomes 180, while the revive branch below sets
            // hp to exactly 100.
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
    public void ReklamButton(){
        RewardBasedVideoAd.Instance.Show();
        HpBoost = true;
        this.player.StarPanel.SetActive(false);

    }
    public void ContAdsButton()
    {
        Cont = true;
        RewardBasedVideoAd.Instance.Show();
    }
}
