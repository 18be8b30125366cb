/*
 * Runs a level: a one-second countdown, the running score against the level's target, and the win
 * or lose outcome. Start shows the intro panel with timeScale at 0, so the countdown coroutine,
 * which waits in scaled seconds, only advances after Play restores time. The score carries between
 * levels through the "Score" PlayerPrefs key. NextLv saves it, and resetting, losing or quitting
 * wipes it. Items add to the score through DisplayScore when they are disabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameplayManager : MonoBehaviour
{
	public static GameplayManager instance;

	public int countdowntime = 60;

	[SerializeField]
	private Text countdownText;

	public Text textScore;

	public Text textScorePanel;

	public Text textScorePanelEnd;

	public Text ScoreLvlThua;

	public Text ScoreLevelStart;

	[SerializeField]
	private Text ScoreLvl;

	private int scoreCount;

	public int scoreLevel;

	[SerializeField]
	private GameObject panel;

	[SerializeField]
	private GameObject player;

	[SerializeField]
	private GameObject panelthua;

	[SerializeField]
	private GameObject PannelVaoGame;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Start()
	{
		countdownText.text = countdowntime.ToString();
		StartCoroutine("CountDown");
		panel.SetActive(value: false);
		panelthua.SetActive(value: false);
		Time.timeScale = 0f;
		PannelVaoGame.SetActive(value: true);
		scoreCount = PlayerPrefs.GetInt("Score");
		DisplayScore(0);
		AdManager.instance.Display_Banner();
	}

	public void DisplayScore(int ScoreValue)
	{
		// Score changes are ignored entirely while textScore is unassigned.
		if (textScore != null)
		{
			scoreCount += ScoreValue;
			textScore.text = scoreCount.ToString();
			textScorePanel.text = scoreCount.ToString();
			textScorePanelEnd.text = scoreCount.ToString();
			ScoreLvl.text = scoreLevel.ToString();
			ScoreLvlThua.text = scoreLevel.ToString();
			ScoreLevelStart.text = scoreLevel.ToString();
			// Text turns green once the target is met, for example 30 against a target of 30, and
			// white below it.
			if (scoreCount >= scoreLevel)
			{
				textScore.color = Color.green;
			}
			if (scoreCount < scoreLevel)
			{
				textScore.color = Color.white;
			}
		}
	}

	private IEnumerator CountDown()
	{
		yield return new WaitForSeconds(1f);
		countdowntime--;
		countdownText.text = countdowntime.ToString();
		// The warning sound starts once 4 seconds or fewer remain; Timee does not restart it if it
		// is already playing.
		if (countdowntime < 5)
		{
			SoundManager.instance.Timee(playFx: true);
		}
		StartCoroutine("CountDown");
		if (countdowntime <= 0)
		{
			StopCoroutine("CountDown");
			SoundManager.instance.Timee(playFx: false);
			// Reaching at least scoreLevel wins: the win panel and interstitial show. Below it,
			// the lose panel shows, a rewarded video plays and ResetGame reloads Play after 4
			// seconds.
			if (scoreCount >= scoreLevel)
			{
				panel.SetActive(value: true);
				player.SetActive(value: false);
				SoundManager.instance.GameEnd();
				AdManager.instance.Display_Interstitial();
			}
			if (scoreCount < scoreLevel)
			{
				panelthua.SetActive(value: true);
				player.SetActive(value: false);
				SoundManager.instance.ThuaGame();
				StartCoroutine("ResetGame");
				AdManager.instance.Display_VideoAD();
			}
		}
	}

	public void NextLv()
	{
		PlayerPrefs.SetInt("Score", scoreCount);
		PlayerPrefs.Save();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

	private IEnumerator ResetGame()
	{
		yield return new WaitForSeconds(4f);
		PlayerPrefs.DeleteAll();
		scoreCount = 0;
		SceneManager.LoadScene("Play");
		Time.timeScale = 1f;
	}

	public void ResetBtn()
	{
		PlayerPrefs.DeleteAll();
		scoreCount = 0;
		SceneManager.LoadScene("Play");
		Time.timeScale = 1f;
	}

	public void Play()
	{
		Time.timeScale = 1f;
		PannelVaoGame.SetActive(value: false);
	}

	private void OnApplicationQuit()
	{
		PlayerPrefs.DeleteAll();
		scoreCount = 0;
	}
}
