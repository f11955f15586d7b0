/*
 * Each click flips a private flag that starts false and plays the matching show or hide animation
 * on the settings animator.
 */
using UnityEngine;

public class SettingButton : MonoBehaviour
{
	private bool downTrueFalse;
	public Animator settingDownAnim;

	public void OnClickSettingBtn()
	{
		downTrueFalse = !downTrueFalse;
		if (downTrueFalse)
		{
			settingDownAnim.Play("SettingdownShow");
		}
		else
		{
			settingDownAnim.Play("SettingdownOff");
		}
	}
}
