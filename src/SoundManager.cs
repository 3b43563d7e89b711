using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// There is no audio device here: it keeps what each BGM channel plays and the sound effects
/// started, for the host to show.
/// </summary>
public class SoundManager : MonoBehaviour {

	public enum SOUND_KIND {
		BGM_00
	};

	public class Channel {
		public string track;
		public float volume;
		public bool paused;
		public float fadeTime;
		public float fadeLeft;
	}

	public Channel[] BGM = { new Channel() };
	public List<string> StartedSE = new List<string>();

	public void PlaySE(string _name){
		PlaySE(_name, 1.0f);
	}

	public void PlaySE(string _name, float _volume){
		PlaySE(_name, _volume, 0f, false);
	}

	public void PlaySE(string _name, float _volume, float _delay, bool _loop){
		StartedSE.Add(_name);
	}

	public void PlayBGM(string _name, float _volume){
		Channel ch = BGM[(int)SOUND_KIND.BGM_00];
		ch.track = _name;
		ch.volume = _volume;
		ch.paused = false;
		ch.fadeLeft = 0;
	}

	public void StopBGM(string _name, float _fade){
		StopBGM(_name, _fade, SOUND_KIND.BGM_00);
	}

	// Only the named track stops, fading out over _fade seconds.
	public void StopBGM(string _name, float _fade, SOUND_KIND _kind){
		Channel ch = BGM[(int)_kind];
		if(ch.track != _name) return;
		ch.fadeTime = _fade;
		ch.fadeLeft = _fade;
		if(_fade <= 0) ch.track = null;
	}

	public void PauseBGM(string _name, bool _paused){
		foreach(Channel ch in BGM){
			if(ch.track == _name) ch.paused = _paused;
		}
	}

	void Update(){
		foreach(Channel ch in BGM){
			if(ch.fadeLeft <= 0) continue;
			ch.fadeLeft -= Time.deltaTime;
			if(ch.fadeLeft <= 0) ch.track = null;
		}
	}
}
