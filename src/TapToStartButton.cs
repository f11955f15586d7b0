using UnityEngine;
using UnityEngine.UI;

public class TapToStartButton : Button
{
	public void Update()
	{
		if (base.IsPressed())
		{
			// Invokes onClick on every frame the button is held, not just once per press.
			base.onClick.Invoke();
		}
	}
}
