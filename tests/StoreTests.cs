/*
 * Each test builds the screen with Program.Load, sometimes with saved Key=Value settings, then
 * reads what the stubs print to the console: texture rectangles, hidden names, and LoadLevel,
 * OpenURL and pay lines. TapAfterLoad throws away what the load printed, so tap tests compare only
 * their taps' lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads and taps the store screen through Program; one class, since the screen's state is static.
/// </summary>
public class StoreTests {
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own writer, and clearing
	/// the static PlayerPrefs keeps one test's saved values out of the next.
	/// </summary>
	public StoreTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
	}

	string[] TapAfterLoad (params string[] taps) {
		output.GetStringBuilder ().Clear ();
		foreach (var tap in taps) Program.Tap (tap);
		return output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void StoreOpens () {
		Program.Load (new string[0]);
		var lines = output.ToString ();
		Assert.Contains ("billing set up with key YOUR_GOOGLE_PLAY_PUBLIC_KEY", lines);
		foreach (var line in new[] { "StoreBg 0, 0, 1280 x 720", "BackBtn 0, 590.4, 213 x 116", "HomeBtn 960, 561.6, 134.7",
			"MoreGameBtn 1100.8, 561.6, 128 x 128", "NoAdsBuyBtn 384, 115.2, 213 x 91", "LUnlockBuyBtn 668.16", "Title 473.6, 576, 365.7" })
			Assert.Contains (line, lines);
		Assert.Equal (1, GameObject.Find ("BoardBg").guiTexture.color.a);
		// At 1 s the buy buttons are half way through their move; easeOutQuint puts them near the end.
		Time.deltaTime = 0.01f;
		Program.Load (new string[0]);
		// Time.deltaTime is static, so it is put back for the tests that follow.
		Time.deltaTime = 1f / 60;
		Assert.Contains ("NoAdsBuyBtn 37", output.ToString ());
	}

	[Theory]
	[InlineData ("NoAdsDone=true", "NoAdsBuyBtn hidden", "LUnlockBuyBtn 668.16")]
	[InlineData ("TotalUnlockedLevs=8", "LUnlockBuyBtn hidden", "NoAdsBuyBtn 384")]
	[InlineData ("TotalUnlockedLevs=7", "LUnlockBuyBtn 668.16", "NoAdsBuyBtn 384")]
	public void BoughtItemsAreHidden (string saved, string first, string second) {
		Program.Load (new[] { saved });
		Assert.Contains (first, output.ToString ());
		Assert.Contains (second, output.ToString ());
	}

	[Theory]
	[InlineData ("100,648", "LoadLevel MenuPage")]
	[InlineData ("1027,625", "LoadLevel MenuPage")]
	[InlineData ("300,650", null)]
	public void BackAndHomeGoToTheMenu (string tap, string printed) {
		Program.Load (new string[0]);
		// SingleOrDefault gives null when the tap printed nothing, as in the third case, and fails
		// if it printed more than one line.
		Assert.Equal (printed, TapAfterLoad (tap).SingleOrDefault ());
	}

	[Fact]
	public void BuySendsOneUnpaidRequestAVisit () {
		Program.Load (new string[0]);
		// Of the three taps, exactly one pay line is expected, from the first.
		var pay = Assert.Single (TapAfterLoad ("490,160", "490,160", "774,160"));
		Assert.EndsWith ("\"product_id\":\"YOUR_NO_ADS_PRODUCT_ID\"}: unpaid", pay);
		Program.Load (new string[0]);
		pay = Assert.Single (TapAfterLoad ("774,160", "490,160"));
		Assert.EndsWith ("\"product_id\":\"YOUR_UNLOCK_LEVELS_PRODUCT_ID\"}: unpaid", pay);
		Program.Load (new[] { "NoAdsDone=true", "TotalUnlockedLevs=9" });
		Assert.Empty (TapAfterLoad ("490,160", "774,160"));
	}

	[Fact]
	public void MoreGamesWaitsForTheBackKey () {
		Program.Load (new string[0]);
		// While the page shows, the back and buy taps print nothing; the back key closes it, and
		// only then does the back tap reach the menu.
		Assert.Equal (new[] { "OpenURL YOUR_MORE_GAMES_URL" }, TapAfterLoad ("1164,625", "100,648", "490,160"));
		Assert.Equal (new[] { "LoadLevel MenuPage" }, TapAfterLoad ("back", "100,648"));
	}
}
