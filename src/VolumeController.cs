/*
 * Loads the stored volume level into the slider on enable and saves each slider change back to
 * PlayerPrefs.
 */
using UnityEngine;

public class VolumeController : MonoBehaviour
{
	public UISlider volumeSlider;
	void OnEnable()
	{
		volumeSlider.value = PlayerPrefs.GetFloat("volumelevel");
	}
	public void ChangeVolume()
	{
		PlayerPrefs.SetFloat("volumelevel", volumeSlider.value);
	}
}
