/*
 * Handles a tap by opening every social destination whose flag is set and whose link
 * Lantelin.Social reports as available, logging an analytics event named after the destination
 * just before opening it. The flags are independent, so several set flags open several links in
 * one tap, in the order twitter, facebook, web, moreGames, reddit, patreon.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

namespace BrivaVia
{
	public class SocialButton : MonoBehaviour {

		public bool twitter = true;
		public bool facebook = false;
		public bool web = false;
		public bool moreGames = false;
		public bool reddit = false;
		public bool patreon = false;

		public void Tapped(){
			if(twitter && Lantelin.Social.CanGoToTwitter()){
				// Each event is sent with an empty parameter dictionary.
				Analytics.CustomEvent("Social.Twitter", new Dictionary<string, object>());
				Lantelin.Social.GoToTwitter();
			}
			
			if(facebook && Lantelin.Social.CanGoToFacebook()){
				Analytics.CustomEvent("Social.Facebook", new Dictionary<string, object>());
				Lantelin.Social.GoToFacebook();
			}
			
			if(web && Lantelin.Social.CanGoToWeb()){
				Analytics.CustomEvent("Social.Web", new Dictionary<string, object>());
				Lantelin.Social.GoToWeb();
			}
			
			if(moreGames && Lantelin.Social.CanGoToMoreGames()){
				Analytics.CustomEvent("Social.MoreGames", new Dictionary<string, object>());
				Lantelin.Social.GoToMoreGames();
			}
			
			if(reddit && Lantelin.Social.CanGoToReddit()){
				Analytics.CustomEvent("Social.Reddit", new Dictionary<string, object>());
				Lantelin.Social.GoToReddit();
			}
			
			if(patreon && Lantelin.Social.CanGoToPatreon()){
				Analytics.CustomEvent("Social.Patreon", new Dictionary<string, object>());
				Lantelin.Social.GoToPatreon();
			}
		}

	}
}
