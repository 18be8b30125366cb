/*
 * Holds the game's audio sources and plays one per public method; other scripts reach it through
 * the static instance. Awake claims the instance and schedules Thuner every 5 seconds, starting
 * after 4.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	[SerializeField]
	private AudioSource thuner;

	[SerializeField]
	private AudioSource ghim;

	[SerializeField]
	private AudioSource hook;

	[SerializeField]
	private AudioSource pullSound;

	/// <summary>
	/// Inside this class this field hides UnityEngine.Time, so Time here always means this
	/// AudioSource.
	/// </summary>
	[SerializeField]
	private AudioSource Time;

	[SerializeField]
	private AudioSource Gameend;

	[SerializeField]
	private AudioSource Thua;

	[SerializeField]
	private AudioSource gayDao;

	[SerializeField]
	private AudioSource VunoLon;

	[SerializeField]
	private AudioSource SaoBang;

	[SerializeField]
	private AudioSource Kiem;

	[SerializeField]
	private AudioSource ELectric;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		InvokeRepeating("Thuner", 4f, 5f);
	}

	public void Thuner()
	{
		thuner.Play();
	}

	public void Hook()
	{
		hook.Play();
	}

	public void Electric()
	{
		ELectric.Play();
	}

	public void Ghim()
	{
		ghim.Play();
	}

	public void kiem()
	{
		Kiem.Play();
	}

	public void VuNoLon()
	{
		VunoLon.Play();
	}

	public void SaoBangg()
	{
		SaoBang.Play();
	}

	public void Pull()
	{
		pullSound.Play();
	}

	public void GameEnd()
	{
		Gameend.Play();
	}

	public void ThuaGame()
	{
		Thua.Play();
	}

	public void GayDao()
	{
		gayDao.Play();
	}

	public void Timee(bool playFx)
	{
		// True starts the clip only if it is silent and false stops it only if it is playing, so
		// GameplayManager can call this every second.
		if (playFx)
		{
			if (!Time.isPlaying)
			{
				Time.Play();
			}
		}
		else if (Time.isPlaying)
		{
			Time.Stop();
		}
	}
}
