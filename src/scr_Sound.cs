/*
 * Creates and holds the game's audio sources. SETUP_AUDIO adds one AudioSource per sound to this
 * GameObject, loads its clip from Resources, stores it in a global field, then applies the sound
 * and music options through the mute and unmute methods. Those methods only set volumes, so
 * SETUP_AUDIO must run first, and a source that is playing or looping keeps running silently.
 */
using UnityEngine;

[System.Serializable]
public class scr_Sound : MonoBehaviour
{
	/// <summary>
	/// Music controls cover SOUND_START and SOUND_MUSIC; the effect controls cover the other
	/// thirteen sources.
	/// </summary>
	public virtual void MUTE_MUSIC ()
	{
		global.SOUND_START.volume = 0;
		global.SOUND_MUSIC.volume = 0;
	}

	/// <summary>
	/// Fixed levels; the effect levels are set the same way in UNMUTE_SOUNDS.
	/// </summary>
	public virtual void UNMUTE_MUSIC ()
	{
		global.SOUND_START.volume = 0.5f;
		global.SOUND_MUSIC.volume = 0.3f;
	}

	public virtual void MUTE_SOUNDS ()
	{
		global.SOUND_MONEY.volume = 0;
		global.SOUND_MONEY2.volume = 0;
		global.SOUND_DEATH.volume = 0;
		global.SOUND_TUNNEL.volume = 0;
		global.SOUND_EXPLOSION1.volume = 0;
		global.SOUND_EXPLOSION2.volume = 0;
		global.SOUND_THUD.volume = 0;
		global.SOUND_DEATH_EXPLOSION.volume = 0;
		global.SOUND_HEALTH.volume = 0;
		global.SOUND_SHIELD.volume = 0;
		global.SOUND_PURCHASE.volume = 0;
		global.SOUND_CLICK.volume = 0;
		global.SOUND_ADD_MONEY.volume = 0;
	}

	public virtual void UNMUTE_SOUNDS ()
	{
		// Per-sound levels restored on unmute, from 0.2 for the explosions to 0.9 for the tunnel
		// loop.
		global.SOUND_MONEY.volume = 0.4f;
		global.SOUND_MONEY2.volume = 0.4f;
		global.SOUND_DEATH.volume = 0.4f;
		global.SOUND_TUNNEL.volume = 0.9f;
		global.SOUND_EXPLOSION1.volume = 0.2f;
		global.SOUND_EXPLOSION2.volume = 0.2f;
		global.SOUND_THUD.volume = 0.3f;
		global.SOUND_DEATH_EXPLOSION.volume = 0.3f;
		global.SOUND_HEALTH.volume = 0.4f;
		global.SOUND_SHIELD.volume = 0.5f;
		global.SOUND_PURCHASE.volume = 0.4f;
		global.SOUND_CLICK.volume = 0.4f;
		global.SOUND_ADD_MONEY.volume = 0.4f;
	}

	/// <summary>
	/// Each call adds fifteen new AudioSource components and points the globals at them.
	/// </summary>
	public virtual void SETUP_AUDIO ()
	{
		global.SOUND_START = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		// With playOnAwake false, each source stays silent until it is played.
		global.SOUND_START.playOnAwake = false;
		// Resources.Load takes a path under a Resources folder without the extension; a missing
		// asset, or one that is not an AudioClip, leaves clip null.
		global.SOUND_START.clip = Resources.Load("Sounds/ogg/snd_Start") as AudioClip;
		global.SOUND_MUSIC = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_MUSIC.playOnAwake = false;
		global.SOUND_MUSIC.clip = Resources.Load("Sounds/ogg/snd_Music") as AudioClip;
		// The music and tunnel sources loop until they are stopped.
		global.SOUND_MUSIC.loop = true;
		global.SOUND_MONEY = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_MONEY.playOnAwake = false;
		global.SOUND_MONEY.clip = Resources.Load("Sounds/ogg/snd_Money") as AudioClip;
		global.SOUND_MONEY2 = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_MONEY2.playOnAwake = false;
		// A second source with the same money clip, so two money sounds can play at once.
		global.SOUND_MONEY2.clip = Resources.Load("Sounds/ogg/snd_Money") as AudioClip;
		global.SOUND_DEATH = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_DEATH.playOnAwake = false;
		global.SOUND_DEATH.clip = Resources.Load("Sounds/ogg/snd_Death") as AudioClip;
		global.SOUND_TUNNEL = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_TUNNEL.playOnAwake = false;
		global.SOUND_TUNNEL.clip = Resources.Load("Sounds/ogg/snd_Tunnel") as AudioClip;
		global.SOUND_TUNNEL.loop = true;
		global.SOUND_EXPLOSION1 = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_EXPLOSION1.playOnAwake = false;
		global.SOUND_EXPLOSION1.clip = Resources.Load("Sounds/ogg/snd_Explosion1") as AudioClip;
		global.SOUND_EXPLOSION2 = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_EXPLOSION2.playOnAwake = false;
		global.SOUND_EXPLOSION2.clip = Resources.Load("Sounds/ogg/snd_Explosion2") as AudioClip;
		global.SOUND_THUD = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_THUD.playOnAwake = false;
		global.SOUND_THUD.clip = Resources.Load("Sounds/ogg/snd_Thud") as AudioClip;
		global.SOUND_DEATH_EXPLOSION = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_DEATH_EXPLOSION.playOnAwake = false;
		global.SOUND_DEATH_EXPLOSION.clip = Resources.Load("Sounds/ogg/snd_Death_Explosion") as AudioClip;
		global.SOUND_HEALTH = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_HEALTH.playOnAwake = false;
		global.SOUND_HEALTH.clip = Resources.Load("Sounds/ogg/snd_Health") as AudioClip;
		global.SOUND_SHIELD = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_SHIELD.playOnAwake = false;
		global.SOUND_SHIELD.clip = Resources.Load("Sounds/ogg/snd_Shield") as AudioClip;
		global.SOUND_PURCHASE = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_PURCHASE.playOnAwake = false;
		global.SOUND_PURCHASE.clip = Resources.Load("Sounds/ogg/snd_Purchase") as AudioClip;
		global.SOUND_CLICK = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_CLICK.playOnAwake = false;
		global.SOUND_CLICK.clip = Resources.Load("Sounds/ogg/snd_Click") as AudioClip;
		global.SOUND_ADD_MONEY = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		global.SOUND_ADD_MONEY.playOnAwake = false;
		global.SOUND_ADD_MONEY.clip = Resources.Load("Sounds/ogg/snd_Add_Money") as AudioClip;
		// The options are applied only after every source exists, since the mute and unmute
		// methods write to all of them.
		if(global.OPTIONS_SOUNDS==true)
		{
			UNMUTE_SOUNDS();
		}
		else
		{
			MUTE_SOUNDS();
		}
		if(global.OPTIONS_MUSIC==true)
		{
			UNMUTE_MUSIC();
		}
		else
		{
			MUTE_MUSIC();
		}
	}


}
