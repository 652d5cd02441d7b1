/*
 * Drives the win, lose and pause UI by toggling labels and buttons and by freezing or restoring
 * Time.timeScale, and shows ads through a ShowAd component on the same object. Pause acts as a
 * toggle that reads a timeScale of 0 as paused. Menu and Replay set timeScale back to 1 before
 * loading a scene, because the value is global and a frozen scale would carry into the new scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameController : MonoBehaviour
{
	[Space(5f),Header("Labels")]
	public Text youWinText;
	public Text pauseText;
	public Text youLoseText;


	[Header("Buttons"),Space(5f)]
	public GameObject ReplayButton;
	public GameObject MenuButton;
	public GameObject PausePanel;
	public GameObject BackButton;
	public GameObject PauseButton;

	[Header ("Others"), Space(5f)]
	private ShowAd AdHelper;

	private void Awake()
	{
		this.AdHelper = GetComponent<ShowAd> ();
	}

	private void Update()
	{
	}

	public void ShowRVideo()
	{
		bool isShown = this.AdHelper.PlayUnityVideoAd();
		Debug.Log("RewardedVideo is show:" + isShown);
		// Pause is a toggle: if the video starts during play this freezes the game, but if the
		// game is already paused it resumes.
		if(isShown)
			{
				this.Pause();
			}
			
	}


	public void Finish()
	{
		this.youWinText.enabled = true;
		this.ReplayButton.SetActive(true);
		this.MenuButton.SetActive(true);
		Time.timeScale = 0f;
	}

	public void Pause()
	{
		// An exact comparison holds here because this class only ever assigns 0 or 1.
		if (Time.timeScale == 0f)
		{
			Time.timeScale = 1f;
			this.PausePanel.SetActive(false);
			this.pauseText.enabled = false;
			this.ReplayButton.SetActive(false);
			this.MenuButton.SetActive(false);
			this.BackButton.SetActive(false);
			this.PauseButton.SetActive(true);
		}
		else
		{
			Time.timeScale = 0f;
			this.PausePanel.SetActive(true);
			this.pauseText.enabled = true;
			this.ReplayButton.SetActive(true);
			this.MenuButton.SetActive(true);
			this.BackButton.SetActive(true);
			this.PauseButton.SetActive(false);
			this.AdHelper.ShowUnityInterstitial();
		}
	}

	

	public void Lose()
	{
		this.PausePanel.SetActive(true);
		this.youLoseText.enabled = true;
		this.ReplayButton.SetActive(true);
		this.MenuButton.SetActive(true);
		Time.timeScale = 0f;
		this.AdHelper.ShowUnityInterstitial();
	}

	public void Menu()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Menu");
		this.AdHelper.ShowUnityInterstitial();
	}

	public void Replay()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Game");
	}

	
}
