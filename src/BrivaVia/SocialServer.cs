/*
 * Chains the social checks so a new-game announcement takes priority. CheckNewData starts the
 * new-game check, and only a NoGameDetected result starts MessageReceiver.CheckNewMessages. Either
 * detection sets NewSocialServerDataDetected and is forwarded through this class's own events.
 */
using UnityEngine;
using System;
using easy;

namespace BrivaVia
{
	public class SocialServer : MonoBehaviour {

		public NewGame NewGame;
		public MessageReceiver MessageReceiver;

		public CustomData CustomData;

		public CodeRedeemer CodeRedeemer;

		public event Action NewGameDetected;
		public event Action NewMessageDetected;

		/// <summary>
		/// This is set to false only in the first Initialize, so after one detection every later
		/// CheckNewData call is skipped for this component's lifetime.
		/// </summary>
		private bool NewSocialServerDataDetected { get; set; }

		private bool initialized = false;
		private void Initialize(){
			if (!this.initialized) {

				this.initialized = true;
				this.NewSocialServerDataDetected = false;
				this.NewGame.NewGameDetected += NewGameDetectedHandler;
				this.NewGame.NoGameDetected += NoGameDetectedHandler;
				this.MessageReceiver.NewMessageDetected += NewMessageDetectedHandler;
			}
		}

		private void NewGameDetectedHandler(){
			this.NewSocialServerDataDetected = true;

			if(this.NewGameDetected != null){
				this.NewGameDetected();
			}
		}

		private void NoGameDetectedHandler(){
			this.MessageReceiver.CheckNewMessages ();
		}

		private void NewMessageDetectedHandler(){
			this.NewSocialServerDataDetected = true;

			if(this.NewMessageDetected != null){
				this.NewMessageDetected();
			}
		}

		public void CheckNewData(){
			this.Initialize ();

			if (NewSocialServerDataDetected) {
				Debug.Log("New social server data has been already detected. Skipping this detection.");
			} else {
				this.NewGame.CheckNewGame ();
			}
		}
	}
}
