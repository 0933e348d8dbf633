/*
 * Settings page with music, sound and vibration toggles. Awake loads each toggle from the stored
 * settings. Each change handler saves the toggle's value and copies it into GameController. The
 * first callback per toggle only syncs this state. Later ones play a click, and they also vibrate
 * or start or stop the music where that applies.
 */
using UnityEngine;

public class SettingMenuUIRoot : BaseView {

	private bool isInitVibrate;
	private bool isInitSound;
	private bool isInitMusic;

	public UIToggle MusicToggle;
	public UIToggle SoundToggle;
	public UIToggle ShakeToggle;

	private void Awake()
	{
		isInitMusic = true;
		isInitSound = true;
		isInitVibrate = true;

		// Copies a stored setting onto its toggle so the page opens showing the saved values.
		System.Action<UIToggle, UserLocalDataType> toggleChange = (toggle, setting)=>
		{
			bool isOpen = Singleton<UserLocalData>.Instance.GetSetting(setting);
			toggle.value = isOpen;
		};

		toggleChange(MusicToggle, UserLocalDataType.MusicOn);
		toggleChange(SoundToggle, UserLocalDataType.SoundOn);
		toggleChange(ShakeToggle, UserLocalDataType.ShakeOn);
	}

	#region Setting
	public void SoundSettingChange()
	{
		SettingChange(UserLocalDataType.SoundOn);
		SingletonUnity<GameController>.Instance.SoundOn =
			Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.SoundOn);
		// The first callback only syncs the value; later ones play the click.
		if (isInitSound)
		{
			isInitSound = false;
		}
		else
		{

			SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
		}
	}
	
	public void ShakeSettingChange()
	{
		SettingChange(UserLocalDataType.ShakeOn);
		SingletonUnity<GameController>.Instance.VibrateOn =
			Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.ShakeOn);

		// Vibrates only when vibration has just been turned on, so the player feels the new
		// setting.
		if (isInitVibrate)
		{
			isInitVibrate = false;
		}
		else
		{
			if (SingletonUnity<GameController>.Instance.VibrateOn)
			{
				SingletonUnity<VibrateController>.Instance.LightVibrate();
			}
			SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
		}
	}

	public void MusicSettingChange()
	{
		SettingChange(UserLocalDataType.MusicOn);
		SingletonUnity<GameController>.Instance.MusicOn =
			Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.MusicOn);
		if (isInitMusic)
		{
			isInitMusic = false;
		}
		else
		{
			// Starts or stops the background music to match the new value at once.
			if (SingletonUnity<GameController>.Instance.MusicOn )
			{
				SingletonUnity<Audio.AudioManager>.Instance.PlayBG();
			}
			else
			{
				SingletonUnity<Audio.AudioManager>.Instance.StopBG();
			}

			SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
		}
	}

	private void SettingChange(UserLocalDataType setting)
	{
		// Reads the toggle that raised the current change event, so this must run inside a toggle
		// callback.
		bool isOpen = UIToggle.current.value;
		Singleton<UserLocalData>.Instance.SetSetting(setting, isOpen);
	}
	#endregion

	public void Quit()
	{
		SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
		CloseUI();
	}
}
