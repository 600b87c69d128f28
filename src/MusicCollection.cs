/*
 * Audio singleton. Awake adds a looping background source for the Bgm clip at half volume. Start
 * plays it only in the Game scene when music is on, and stops it when the flag is 0.
 * PlayAudioEffect loads each named clip from the music resources on first use, caches it by name
 * and plays it at the world origin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MusicCollection : MonoBehaviour {
    private static MusicCollection _Instance ;
	


	public AudioSource bgAudioSource;
	private Dictionary<String,AudioClip> audioEffectDic=new Dictionary<String, AudioClip>();
	
	/// <summary>
	/// Lazily found with FindObjectOfType; returns null when no MusicCollection exists in the
	/// scene.
	/// </summary>
	public static MusicCollection Instance
    {
        get
        {
			if(_Instance == null)
            {
				Debug.Log("_Instance == "+_Instance);
						_Instance = GameObject.FindObjectOfType( typeof(MusicCollection) ) as MusicCollection; 		
			}
						
            return _Instance;
        }
    }
	
	// Use this for initialization
	public void Awake () {
			AudioClip backMusic = Resources.Load("music/Bgm") as AudioClip;
			bgAudioSource =gameObject.AddComponent<AudioSource>();
			bgAudioSource.clip = backMusic;
			bgAudioSource.loop =true;
			bgAudioSource.volume =0.5f;
	}


	void Start () {
		if(SaveDataManager.IfPlayBgMusic==1)
		{
			if(!bgAudioSource.isPlaying){
				if(Application.loadedLevelName =="Game"){bgAudioSource.Play();}
			}
		}
		else if(SaveDataManager.IfPlayBgMusic==0)bgAudioSource.Stop();
	}
	public void PlayAudioEffect(String _musicName)
	{
		// Effects play only when the sound-effect setting is 1.
		if(SaveDataManager.IfPlayAudioEffect==1)
		{
			if(!audioEffectDic.ContainsKey(_musicName))
			{
				AudioClip audioClip = Resources.Load("music/"+_musicName) as AudioClip;
				if(!audioEffectDic.ContainsKey(_musicName))
				{
					audioEffectDic.Add(_musicName,audioClip);
				}
			}
			AudioSource.PlayClipAtPoint(audioEffectDic[_musicName], new Vector3(0, 0, 0));
		}
	}
}
