using UnityEngine;

/// <summary>
/// Game-wide links.
/// </summary>
public class gameConfigs {
	/// <summary>
	/// Shows the more-games page; WebViewTest closes it on the back key.
	/// </summary>
	public static void moreGames () {
		WebViewTest.ismoreGamesShowing = true;
		Application.OpenURL ("YOUR_MORE_GAMES_URL");
	}
}
