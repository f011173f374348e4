/*
 * Handles the main menu buttons. Play shows a loading panel and loads the gun selection scene
 * asynchronously after a delay. Sound is toggled through AudioListener volume, with the choice
 * stored in PlayerPrefs. The ad-purchase, buy and credits panels are shown or hidden on request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class main_menu_script : MonoBehaviour {


	[SerializeField]
	public GameObject SoundON,SoundOFF;

	[SerializeField]
	public GameObject Loading;

	[SerializeField]
	public GameObject CreaditScreen;


	[SerializeField]
	public GameObject Dialog_AdsPurchased,Dialog_AdsNotPurchased;

	[SerializeField]
	public GameObject Buy_Dialog;

	[SerializeField]
	public GameObject removeadsbtn;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void play()
	{
		Loading.SetActive (true);
		AdManager.Ads ();
		StartCoroutine(Play_Button());
		Debug.Log("i am playin");
		// WaitForSeconds runs on scaled time, so resetting timeScale to 1 lets the 3-second wait
		// finish even when the game was paused before.
		Time.timeScale = 1;
	}
	IEnumerator Play_Button()
	{
		yield return new WaitForSeconds(3f);
		var asyn = SceneManager.LoadSceneAsync ("Gun_Selection");
		yield return asyn;
	
	}
	public void RateUS()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.rennotec.prison.breakout.spy.survival.jail.escape.survivor");
	}
	public void more()
	{

		ConsoliAds.Instance.MoreFunURL ();
	}
	public void Exit()
	{
		Application.Quit ();
	}
		
	public void SoundOFfBtn()
	{
		SoundOFF.SetActive (false);
		SoundON.SetActive (true);
		AudioListener.volume = 1;
		// A stored 0 means sound on and 1 means off; Settings reads this value back.
		PlayerPrefs.SetInt ("SoundOn", 0);
	}
	public void SoundOn()
	{
		SoundOFF.SetActive (true);
		SoundON.SetActive(false);
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("SoundOn",1);
	}


	public void RemoveAdSBtnfromCanvas()
	{
		removeadsbtn.SetActive (false);
	}

	public void CheckForBanner()
	{
		
	}
	public void AdsPurchased()
	{
		Dialog_AdsPurchased.SetActive (true);
	}
	public void AdsNotPurchased()
	{
		Dialog_AdsNotPurchased.SetActive (true);
	}

	/// <summary>
	/// Hides the purchased, not-purchased and buy dialogs together, whichever one was open.
	/// </summary>
	public void Close_Dialogs()
	{
		Dialog_AdsPurchased.SetActive (false);
		Dialog_AdsNotPurchased.SetActive (false);
		Buy_Dialog.SetActive (false);

	}
	public void Removeads()
	{
		Buy_Dialog.SetActive (false);
	}
	public void Show_Dialog()
	{
		Buy_Dialog.SetActive (true);
	}
	public void Settings()
	{
		// A missing key reads as 0, so sound starts on at volume 1 until SoundOn stores 1.
		if (PlayerPrefs.GetInt ("SoundOn") == 0)
		{
			SoundON.SetActive (true);
			SoundOFF.SetActive (false);
			AudioListener.volume = 1;
		}
		else
		{
			SoundON.SetActive (false);
			SoundOFF.SetActive (true);
			AudioListener.volume = 0;

		}
	}

	public void DemoScene()
	{
		Application.LoadLevel("Demo");
	}

	public void creaditOpern()
	{
		CreaditScreen.SetActive (true);
	}

	public void creaditClose()
	{
		CreaditScreen.SetActive (false);
	}



}
