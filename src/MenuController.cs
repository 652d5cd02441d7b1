/*
 * Handles menu buttons: one reports an AppMetrica event and opens the store page, the other loads
 * the game scene.
 */
using UnityEngine;


public class MenuController : MonoBehaviour
{
	public static string AccountURI = "https://play.google.com/store/apps/developer?id=Example+Studio";

	public void MoreGames()
	{
		AppMetrica.Instance.ReportEvent("More Games clicked");
		Application.OpenURL(AccountURI);
	}

	public void Game()
	{
		Application.LoadLevel("game");
	}
}
