/*
 * Runs a menu canvas. On start it shows the ad object, caches its own transform and applies the
 * saved audio setting to the listener and the sound button sprite. Choosing a gun shows a loading
 * image and asks a native ad to load if the network is reachable. A coroutine then waits four
 * seconds, hides that ad, shows the gun object and turns this menu off. The audio toggle flips a
 * saved 0/1 preference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Deer_menu : MonoBehaviour
{   
   
   

    /// <summary>
    /// Set in Start, before any child lookup; "LoadingImage" and "BtnSound" are found under it by
    /// name.
    /// </summary>
    Transform canv_trans;


   
    public Sprite OnAudio, OffAudio;
    public GameObject Main_ADS;
    


    void Start()
    {
        Main_ADS.SetActive(true);

        canv_trans = this.gameObject.transform;

      
      
        // Must follow the assignment above, because SetAudioToggle looks up the button through
        // canv_trans.
        SetAudioToggle();
    }


   
    public void GunSelection() {
        canv_trans
           .Find("LoadingImage").transform
           .gameObject.SetActive(true);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("no internet connection!");
        }
        else
        {
            Debug.Log("@@@@@internet connection!");

            GameObject.Find("facebookAds")
         .transform.GetChild(0)
         .transform.GetChild(0).GetComponent<NativeAdTest>()
         .LoadAd();

        }
        StartCoroutine(loadingUIGunSelection());
        

    }
    IEnumerator loadingUIGunSelection()
    {
        

        yield return new WaitForSeconds(4);
        // Reachability is checked again after the wait, so the ad is hidden only if the network is
        // reachable at that moment.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("no internet connection!");
        }
        else
        {
            Debug.Log("@@@@@internet connection!");

            GameObject.Find("facebookAds")
         .transform.GetChild(0)
         .transform.GetChild(0).gameObject.SetActive(false);

        }
        GameObject.Find("DeerGUN").transform.GetChild(0).gameObject.SetActive(true);


        canv_trans
       .Find("LoadingImage").transform
       .gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

   

    public void SetAudioToggle()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with audio off.
        if (PlayerPrefs.GetInt(GameManager.GameAUDIO_) == 1)
        {
            
            AudioListener.volume = 1.0f;
            canv_trans
                  .Find("BtnSound")
                  .GetComponent<Image>()
                  .sprite = OnAudio;
        }
        else
        {
           
            AudioListener.volume = 0.0f;
            canv_trans
                 .Find("BtnSound")
                 .GetComponent<Image>()
                 .sprite = OffAudio;
        }
    }

    public void OnClickAudioToggle()
    {
        // A stored value other than 0 or 1 matches neither branch, so only Save runs.
        if (PlayerPrefs.GetInt(GameManager.GameAUDIO_) == 1)
        {
            AudioListener.volume = 0.0f;
            PlayerPrefs.SetInt(GameManager.GameAUDIO_, 0);
            canv_trans
               .Find("BtnSound")
               .GetComponent<Image>()
               .sprite = OffAudio;
        }
        else if (PlayerPrefs.GetInt(GameManager.GameAUDIO_) == 0)
        {
            AudioListener.volume = 1.0f;
            PlayerPrefs.SetInt(GameManager.GameAUDIO_, 1);
            canv_trans
               .Find("BtnSound")
               .GetComponent<Image>()
              .sprite = OnAudio;
        }

        PlayerPrefs.Save();
    }

    public void OnClickRateUs() {
        Application.OpenURL("market://details?id=" + GameManager.DeerGames);
    }
   
}
