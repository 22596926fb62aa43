// Stand-in for the store, ad, leaderboard, share, review and dialog services: each call prints what the service was asked; billing answers unpaid.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using IxlaVel.Gaming.Engine;
using UnityEngine;

public enum AdMobAdPlacement
{
	BottomCenter
}

public class StoreScript : MonoBehaviour
{
	public static bool readytopurchase = true;

	/// <summary>Billing answers unpaid unless a test's own call sets this.</summary>
	public static bool paid;

	/// <summary>Whether a network interface is up, unless a test's own call sets it.</summary>
	public static bool? connected;

	static readonly List<string> scores = new List<string>();

	static bool AdsRemoved => PlayerPrefs.GetInt("removead") == 1;

	static void Say(string line)
	{
		Debug.Log("[store stand-in] " + line);
	}

	public static void BannerAdCall(AdMobAdPlacement placement)
	{
		if (!AdsRemoved) Say("banner ad at " + placement);
	}

	public static void AdMobRequestInterstitial(string adId)
	{
		if (!AdsRemoved) Say("interstitial requested: " + adId);
	}

	public static void AdMobFullScreenAdCall(string adId)
	{
		if (!AdsRemoved) Say("interstitial shown: " + adId);
	}

	public static void subtmitScore(int score)
	{
		subtmitScore(score, ButtonScript.GameCenterID);
	}

	public static void subtmitScore(int score, string leaderboardId)
	{
		scores.Add(leaderboardId + " " + score);
		Say("score " + score + " reported to leaderboard " + leaderboardId);
	}

	public static void ShowGameCenter()
	{
		Say("leaderboard: " + (scores.Count == 0 ? "no scores reported" : string.Join(", ", scores)));
	}

	public static void SocialSharing()
	{
		Say("share: " + ButtonScript.SharingMessage + " " + ButtonScript.ApplicationLink);
	}

	public static void gameReview()
	{
		Say("review prompt shown");
	}

	public static bool CheckInternetConnection()
	{
		return connected ?? NetworkInterface.GetAllNetworkInterfaces().Any(n =>
			n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
	}

	public static void showEtceteraDialog(string message)
	{
		Say("dialog: " + message);
	}

	/// <summary>Plays the video stand-in, then hands the game back to the Game Over screen.</summary>
	public static void adMobVideoCall()
	{
		Say("video ad played");
		ButtonScript.instance.watchVideoStartGame();
		GameEngine.CurrentLayer = "Game Over";
	}

	public void RemoveAdsInApp()
	{
		Purchase("remove ads");
	}

	public void RestoreInApp()
	{
		Purchase("restore");
	}

	void Purchase(string what)
	{
		if (paid)
		{
			PlayerPrefs.SetInt("removead", 1);
			Say(what + ": bought, ads removed");
		}
		else
		{
			Say(what + ": nothing was bought");
		}
		readytopurchase = true;
	}
}
