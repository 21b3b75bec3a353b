using UnityEngine;

/// <summary>
/// The more-games page: while it shows, screens ignore taps, and the back key closes it.
/// </summary>
public class WebViewTest : MonoBehaviour {
	public static bool ismoreGamesShowing;

	private void Update () {
		if (ismoreGamesShowing && Input.GetKeyDown (KeyCode.Escape)) {
			ismoreGamesShowing = false;
		}
	}
}
