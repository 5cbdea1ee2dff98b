/*

Sound Manager allows you to add/update sound volume for your game.
It takes in AudioSource and its maxVolume as parameter.

Need to access SoundManager? I recommend you use this:

AddNewAudioSource (AudioSource);			// Adds the audioSource to the list of audiosources to accept volume changes. 


Create an AudioSource reference and add audioClip and call play() when you want this sound played

void playOneShot(AudioSource,Clip)			// Plays the ClipSound from the AudioSource provided;


Example:

SoundManager.instance.AddNewAudioSource (gameObject.GetComponent<AudioSource>());

To Play SoundClip:

SoundManager.instance.playOneShot (gameObject.GetComponent<AudioSource>(),SoundClip);
                                   or
SoundManager.instance.playOneShot (MyAudioSource,SoundClip);

*/

using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// Pairs a source with the ceiling that its volume is scaled from.
/// </summary>
[System.Serializable]
public class SoundConfig
{
    public AudioSource m_AudioSource;						// Sets reference for audioSource
    public float maxVolume = 1f;							// Usually the inital volume of the audioSource
}


/// <summary>
/// Keeps two lists of sources, one for effects and one for music, and sets each source's volume to
/// the saved level times that source's own maxVolume.
/// </summary>
public class SoundManager : MonoBehaviour
{

	public List<SoundConfig> _AudioSources;					// List of audioSources which will undergo volume change as set by the Sound Manager.
	/// <summary>
	/// The music counterpart of _AudioSources, scaled by musicVolume instead of soundVolume.
	/// </summary>
	public List<SoundConfig> _MusicAudioSources;
	/// <summary>
	/// Set by the first SoundManager to wake. Later copies keep running but cannot be reached
	/// through instance.
	/// </summary>
	public static SoundManager instance = null;

	//References for buttons in settings
	[Space(5), Header("Sound/ Music Buttons in Settings")]
    public GameObject SoundsSlider;
    public GameObject MusicSlider;

 
	// interaction sounds

	[Space(5), Header("For Gameplay Sounds")]
	public AudioClip AchievementSound;
	public AudioClip[] LevelCompleteClips;
	public AudioClip LevelFailClip;
	public AudioClip TimesUpClip;
	public AudioClip HydraullicPressureClip;


    [Space(5)]
    // AudioSources
    public AudioSource SoundAudioSource;
    public AudioSource IndicatorAudioSource;
	public bool isPressureBrake;




    // this functions executes first
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
       
    }


	/// <summary>
	/// Read from PlayerPrefs on every access, so it always reflects the last saved slider value. A
	/// missing key reads as 0 until Start stores the default.
	/// </summary>
	public float soundVolume
	{ 
        get
        {
            return PlayerPrefs.GetFloat("SoundVolume");
        }

    }	// Getter for soundVolume
	public float musicVolume
	{
        get
        {
            return PlayerPrefs.GetFloat("MusicVolume");
        }
	}	// Getter for musicVolume


    // Use this for initialization
    void Start()
    {
		
		// Defaults both levels to full volume on the first run, so sources are not silenced by the
		// 0 that a missing key returns.
		if (!PlayerPrefs.HasKey ("SoundVolume")) 
		{
			PlayerPrefs.SetFloat ("SoundVolume", 1);
		}
		if (!PlayerPrefs.HasKey ("MusicVolume")) 
		{
			PlayerPrefs.SetFloat ("MusicVolume", 1);
		}


		setAudio();											// Sets audio level
		setMusic();

        // The sliders are optional. When they are assigned, they are moved to the saved levels so
        // the settings UI opens in step with the audio.
        if (SoundsSlider)
        {
            SoundsSlider.GetComponent<Slider>().value = soundVolume;
        }
        if (MusicSlider)
        {
            MusicSlider.GetComponent<Slider>().value = musicVolume;
        }
		
	}

	//For adding AudioSource
    public void AddNewAudioSource(AudioSource m_source)				
	{
        SoundConfig SC = new SoundConfig();
        SC.m_AudioSource = m_source;                                                // Initializes SoundSource
        // maxVolume takes whatever volume the source has at registration. For example, a source at
        // 0.8 with soundVolume 0.5 then plays at 0.4.
        SC.maxVolume = m_source.volume;                                             // Gets the current volume from Source
		// A source that is already listed is not added again, but volumes are still reapplied to
		// the whole list.
		if(!VerifySoundSourceExists(m_source))														// Adds SoundSource to List
		_AudioSources.Add(SC);
		
		setAudio (); 														// Sets Volume level of Sources
	}	

	private bool VerifySoundSourceExists(AudioSource m_source)
	{
		for (int i = 0; i < _AudioSources.Count; i++) 
		{
			if (_AudioSources [i].m_AudioSource == m_source) 
			{
				return true;
			}
		}
		return false;
	}

	public void AddNewMusicAudioSource(AudioSource m_source)				// Called when music system is added
	{
        SoundConfig SC = new SoundConfig();
        SC.m_AudioSource = m_source;                                                // Initializes SoundSource
        SC.maxVolume = m_source.volume;                                             // Gets the current volume from Source
		if(!VerifyMusicSourceExists(m_source))														// Adds SoundSource to List
		_MusicAudioSources.Add(SC);
		
		setMusic (); 														// Sets Volume level of Sources
	}	

	private bool VerifyMusicSourceExists(AudioSource m_source)
	{

		for (int i = 0; i < _MusicAudioSources.Count; i++) 
		{
			if (_MusicAudioSources [i].m_AudioSource == m_source) 
			{
				return true;
			}
		}
		return false;

	}

	public void setAudio()												// Sets Volume of Audio 
    {
        for (int c = 0; c < _AudioSources.Count; c++)					// Adjusts all AudioSources linked to SoundManager
        {
            AudioSource audioSource = _AudioSources[c].m_AudioSource;
            if (audioSource)													// Checks if AudioSource exists
            {
                // Example: maxVolume 0.6 and soundVolume 0.5 give 0.3. Entries whose source has
                // been destroyed or left empty are skipped.
                audioSource.volume = soundVolume * _AudioSources[c].maxVolume;
            }
        }

    }
    private void SetObjectActive(GameObject m_object,bool shouldSetActive)
    {
        if (m_object == null)
        {
            return;
        }
        m_object.SetActive(shouldSetActive);
    }
    private void setMusic()												// Sets Volume of Music
	{
		for (int c = 0; c < _MusicAudioSources.Count; c++)				// Adjusts all Music AudioSources linked to SoundManager
		{
            // Unlike setAudio, there is no null check here, so every music entry must hold a live
            // source.
            _MusicAudioSources[c].m_AudioSource.volume = musicVolume * _MusicAudioSources[c].maxVolume;
		}
	}
  
    public void MuteSounds(bool shouldMute)								// As the name suggests, it mutes the sounds
    {
        for (int c = 0; c < _AudioSources.Count; c++)
        {
            if (_AudioSources[c].m_AudioSource)		
            {
                _AudioSources[c].m_AudioSource.mute = shouldMute;
            }
        }
    }

	public void MuteMusicSounds(bool shouldMute)								// As the name suggests, it mutes the music
	{
		for (int c = 0; c < _MusicAudioSources.Count; c++)
		{
            _MusicAudioSources[c].m_AudioSource.mute = shouldMute;
		}
	}

	/// <summary>
	/// Sets the given source to shouldMute and every other registered effect source to the
	/// opposite. For example, (SoundAudioSource, false) unmutes it and mutes all the others.
	/// </summary>
	public void MuteSound(AudioSource _source, bool shouldMute)			//uses AudioSource reference to mute that particular AudioSource
	{
        for (int c = 0; c < _AudioSources.Count; c++)
        {
            if (_AudioSources[c].m_AudioSource)										// Checks if AudioSource is not null
            {
                if (_source == _AudioSources[c].m_AudioSource)					// Will mute only if ref to AudioSource is same as one in the list
                {
                    _AudioSources[c].m_AudioSource.mute = shouldMute;
                }else
                {
                    _AudioSources[c].m_AudioSource.mute = !shouldMute;          //Toggles between mute and unmute for all other AudioSources
                }
            }
        }
    }

    /// <summary>
    /// The same rule applied to music sources: the given one takes shouldMute and all the others
    /// take its opposite.
    /// </summary>
    public void MuteMusic(AudioSource _source , bool shouldMute)		//uses AudioSource reference to mute that particular Music AudioSource
	{
		for (int c = 0; c < _MusicAudioSources.Count; c++)
		{
			if (_MusicAudioSources [c].m_AudioSource) 									// Checks if music AudioSource is not null
			{
				if (_source == _MusicAudioSources [c].m_AudioSource) 				// Will mute only if ref to Music AudioSource is same as one in the list
				{
					_MusicAudioSources[c].m_AudioSource.mute = shouldMute;
                }else
                {
                    _MusicAudioSources[c].m_AudioSource.mute = !shouldMute;         //Toggles between mute and unmute for all other AudioSources
                }
			}
		}
	}



	//Use this function when playing a soundclip
    public void playOneShot(AudioSource _audioSource, AudioClip _clip)
    {
        _audioSource.PlayOneShot(_clip);
    }
    public void PlaySound (AudioSource _source, bool shouldPlay)
	{
        if (!_source)
        {
            return;
        }

        // Play is called only when the source is idle, so a sound that is already playing is not
        // restarted; Stop is called unconditionally.
        if (shouldPlay) {
			if (!_source.isPlaying) {
				_source.Play ();
			}
		}else{
			_source.Stop ();
		}
	}

    

    /// <summary>
    /// These four setters move the slider and then save and apply the value through the change
    /// handlers, so SoundsSlider or MusicSlider must be assigned.
    /// </summary>
    public void TurnOnSounds()
    {
        SoundsSlider.GetComponent<Slider>().value = 1;
        OnSoundValueChanged();
    }

    public void TurnOffSounds()
    {
        SoundsSlider.GetComponent<Slider>().value = 0;
        OnSoundValueChanged();
    }

    public void TurnOnMusic()
    {
        MusicSlider.GetComponent<Slider>().value = 1;
        OnMusicValueChanged();
    }


    public void TurnOffMusic()
    {
        MusicSlider.GetComponent<Slider>().value = 0;
        OnMusicValueChanged();
    }

    /// <summary>
    /// Saves the slider value under "SoundVolume" and applies it at once to all effect sources.
    /// </summary>
    public void OnSoundValueChanged()
    {

        PlayerPrefs.SetFloat("SoundVolume", SoundsSlider.GetComponent<Slider>().value);
        setAudio();
    }

    /// <summary>
    /// Saves the slider value under "MusicVolume" and applies it at once to all music sources.
    /// </summary>
    public void OnMusicValueChanged()
    {

        PlayerPrefs.SetFloat("MusicVolume", MusicSlider.GetComponent<Slider>().value);
        setMusic();
    }
  
	public void PlayIndicatorSound(bool shouldPlay)
	{
		PlaySound (IndicatorAudioSource,shouldPlay);
	}


	public void SetAchievementSound()
	{
		playOneShot (SoundAudioSource, AchievementSound);
	}

	public void SetHandBrakeSound()
	{
		
	}

	public void SetLevelCompleteSound()
	{
		// Random.Range with int arguments excludes its upper bound, so any index from 0 to
		// Length-1 can be picked; the array must not be empty. Afterward all music is muted, and
		// SoundAudioSource is left as the only unmuted effect source.
		playOneShot (SoundAudioSource, LevelCompleteClips[Random.Range(0,LevelCompleteClips.Length)]);
		MuteMusicSounds (true);
		MuteSound (SoundAudioSource, false);
        
    }
	public void SetLevelFailSound()
	{
        Debug.Log("More no: " + LevelFailClip.name);
		// Plays the fail clip, then mutes all music and all effect sources except
		// SoundAudioSource, just as the level-complete sound does.
		playOneShot (SoundAudioSource, LevelFailClip);
		MuteMusicSounds (true);
		MuteSound (SoundAudioSource, false);
	}

	public void SetTimesUpSound()
	{
		// Plays the times-up clip with the same muting as the level-complete sound.
		playOneShot (SoundAudioSource, TimesUpClip);
		MuteMusicSounds (true);
		MuteSound (SoundAudioSource, false);
    }

	




}
