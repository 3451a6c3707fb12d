/*
 * Holds fixed social and store links and opens them with Application.OpenURL. Each CanGoTo method
 * only checks that its link is non-null and non-empty. GoToUrl repeats that check, so a GoTo call
 * for an empty link does nothing.
 */
using UnityEngine;
using UnityEngine.Analytics;

namespace BrivaVia
{
	public class SocialManager : MonoBehaviour {

		public SocialServer Server;

		private string twitterUrl = "http://twitter.com/ExampleStudio";

		private string facebookUrl = "http://www.facebook.com/pages/Example-Studio/000000000000000";

		private string webUrl = "http://www.studio.example";

		private string iOS_MoreGames = "https://itunes.apple.com/tj/artist/example-studio/id000000000";

		private string googlePlay_MoreGames = "https://play.google.com/store/apps/developer?id=Example+Studio";

		private string redditUrl = "https://www.reddit.com/r/ExampleStudio";

		private string patreonUrl = "https://www.patreon.com/ExampleStudio";
		
		#region CanGoTo functions
		
		public bool CanGoToTwitter(){
			return CanGoUrl(twitterUrl);
		}
		
		public bool CanGoToFacebook(){
			return CanGoUrl(facebookUrl);
		}
		
		public bool CanGoToWeb(){
			return CanGoUrl(webUrl);
		}
		
		public bool CanGoToMoreGames(){
			return CanGoUrl(GetMoreGamesLink());
		}
		
		public bool CanGoToReddit(){
			return CanGoUrl(redditUrl);
		}
		
		public bool CanGoToPatreon(){
			return CanGoUrl(patreonUrl);
		}
		
		/// <summary>
		/// This checks only for a non-empty string, not whether the URL is well formed.
		/// </summary>
		private bool CanGoUrl(string url){
			return !string.IsNullOrEmpty(url);
		}
		
		#endregion
		
		public void GoToTwitter(){
			GoToUrl(twitterUrl);
		}
		
		public void GoToFacebook(){
			GoToUrl(facebookUrl);
		}
		
		public void GoToWeb(){
			GoToUrl(webUrl);
		}
		
		public void GoToMoreGames(){
			GoToUrl(GetMoreGamesLink());
		}
		
		public void GoToReddit(){
			GoToUrl(redditUrl);
		}
		
		public void GoToPatreon(){
			GoToUrl(patreonUrl);
		}
		
		/// <summary>
		/// Both CanGoToMoreGames and GoToMoreGames read the link only through here, so changing
		/// this return value changes both.
		/// </summary>
		private string GetMoreGamesLink(){
			return googlePlay_MoreGames;
		}

		private void GoToUrl(string url){
			if(CanGoUrl(url)){
				Application.OpenURL(url);
			}
		}
	}
}
