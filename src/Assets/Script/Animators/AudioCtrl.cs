/*
 * Plays the sound effects and the background track, all gated by one on/off flag stored in
 * PlayerPrefs under "Sound" (1 on, 0 off). Start sets the key to 1 when absent, reads it, updates
 * the sound button icon through ControlView and starts or stops the background track. SwitchSound
 * flips the stored value, restarts or stops the background track and returns the new state for the
 * icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioCtrl : MonoBehaviour {

	public ControlView mc_controlView;
	public AudioSource audio_fon;
	public AudioSource audio_wasp;
	public AudioSource audio_butGoGame;											//Старт игры 
	public AudioSource audio_butClick;												//Клик (назад и звук)  
	public List<AudioSource> ml_soundsBallBax = new List<AudioSource>();
	public List<AudioSource> ml_sounds_prize = new List<AudioSource>();
	bool is_sound=true;

	void Start () {		
		if (!PlayerPrefs.HasKey ("Sound")) PlayerPrefs.SetInt ("Sound", 1);																								//Если нет сохранения 
		if (PlayerPrefs.GetInt ("Sound") == 0) is_sound=false;
		mc_controlView.f_SetStatusImageMusic(is_sound);
		f_Play_Fon();
	}
	
	//Звук ( пускающие пузыри )
	public void BubbleBlow() {
		// Random.Range with int bounds excludes the upper bound, so any clip index from 0 to
		// Count-1 can be picked.
		if (is_sound)
			ml_soundsBallBax [Random.Range (0,ml_soundsBallBax.Count)].Play ();
	}
	
	//Звук старта игры ( для кнопок "play" и "menu" )
	public void f_Play_GoGame() {
		if (is_sound) audio_butGoGame.Play ();
	}
	
	//Звук ( для кнопок "play" и "menu" )
	public void f_Play_ButClick() {
		if (is_sound) audio_butClick.Play ();
	}
	/// <summary>
	/// With sound off, the wasp sound is stopped even when asked to play.
	/// </summary>
	public void f_Play_Wasp (bool _flag) {
		if (is_sound){
			if (_flag) audio_wasp.Play (); else audio_wasp.Stop ();
		}
		else audio_wasp.Stop ();
	}
	
	void f_Play_Fon(){
		if (is_sound) audio_fon.Play (); else audio_fon.Stop ();
	}
	
	public void f_Play_Prize(){
		if (is_sound)
			ml_sounds_prize [Random.Range (0, ml_sounds_prize.Count)].Play ();
	}
	
	//Звук включить/выключить
	public bool SwitchSound() {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PlayerPrefs.SetInt ("Sound", 1); is_sound=true; f_Play_Fon();
		} else {
			PlayerPrefs.SetInt ("Sound", 0); is_sound=false; f_Play_Fon();
		}
		return is_sound;
	}
}
