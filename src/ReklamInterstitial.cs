/*
 * Loads an interstitial ad at scene start and requests a new one whenever the shown ad closes,
 * because YeniReklamAl subscribes itself to OnAdClosed. The retry button reloads the level and
 * waits frame by frame until the ad has loaded before showing it.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReklamInterstitial : MonoBehaviour {

    private InterstitialAd reklamObjesi;



	void Start () {
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");   
        YeniReklamAl(null, null);
    }
    void OnDestroy () {
        reklamObjesi.Destroy();
    }
    
    IEnumerator ReklamiGoster()
    {
        
        while (!this.reklamObjesi.IsLoaded())
        {
            yield return null; //frame bekle
        }
                    
                this.reklamObjesi.Show();
           
        
    }

    public void YeniReklamAl(object sender, System.EventArgs args)
    {
        if (this.reklamObjesi != null)
            this.reklamObjesi.Destroy();
        this.reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        this.reklamObjesi.OnAdClosed += this.YeniReklamAl;
        AdRequest istek = new AdRequest.Builder()       
            .Build();
        reklamObjesi.LoadAd(istek);
    }
    public void retrtLvlButton(){
        Application.LoadLevel(Application.loadedLevel);
        StartCoroutine(ReklamiGoster());
    }

    public void nextLevelIns(){
        Application.LoadLevel(Application.loadedLevel+1);
        // Level scene names must parse as integers: in a scene named "3", this stores key "4" with
        // value 1.
        PlayerPrefs.SetInt((int.Parse(Application.loadedLevelName) + 1).ToString(), 1);     
    }
}
