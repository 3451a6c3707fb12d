/*
 * Checks two messengers in order: the app-specific one first, and the general one only when the
 * first reports no message. A hit from either one sets CurrentMessenger and raises
 * NewMessageDetected. Handlers are attached once, on the first CheckNewMessages call.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
	public class MessageReceiver : MonoBehaviour
	{
		public Messenger messangerAll;
		public Messenger messangerAppSpecific;

		private bool initialized;

		public Messenger CurrentMessenger
		{
			get; private set;
		}

		public event Action NewMessageDetected;
		
		private void Initialize()
		{
			if (!initialized)
			{
				initialized = true;
				// Stays null until a messenger reports a message; later checks do not reset it.
				CurrentMessenger = null;
				messangerAppSpecific.NewMessageDetected += NewMessageDetectedHandler;
				messangerAppSpecific.NoMessageDetected += NoMessageDetected;
				messangerAll.NewMessageDetected += NewMessageDetectedHandler;
			}
		}

		private void NewMessageDetectedHandler(Messenger messenger)
		{
			CurrentMessenger = messenger;
			if (NewMessageDetected != null)
				NewMessageDetected();
		}

		private void NoMessageDetected()
		{
			messangerAll.CheckNewMessage();
		}

		public void CheckNewMessages()
		{
			Initialize();
			messangerAppSpecific.CheckNewMessage();
		}
	}
}
