/*
 * Fires the button's click event on every frame it is held pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapToStartButton : Button
{
	public void Update()
	{
		if (IsPressed())
		{
			onClick.Invoke();
		}
	}
}
