// Stand-in for Prime31 Etcetera (EtceteraAndroid, EtceteraAndroidManager): records the review prompt and alerts; the host answers alerts.
using System;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		// The buttons of the alert on screen, or null when none is open.
		public static string[] alertButtons;

		static EtceteraAndroid() { Engine.Resetting += () => alertButtons = null; }

		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			alertButtons = new string[] { positiveButton, negativeButton };
			Engine.Record("Etcetera: showAlert " + title + " | " + message + " | " + positiveButton + " | " + negativeButton);
		}

		public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isTest)
		{
			Engine.Record("Etcetera: askForReview after " + launchesUntilPrompt + " launches, " + hoursUntilFirstPrompt + "h, every " + hoursBetweenPrompts + "h | " + title + " | " + message);
		}

		// For the host: presses one of the open alert's buttons. False when no alert is open or it has no such button.
		public static bool AnswerAlert(string button)
		{
			if (alertButtons == null || Array.IndexOf(alertButtons, button) < 0) return false;
			alertButtons = null;
			Engine.Record("Etcetera: alert answered " + button);
			EtceteraAndroidManager.AlertButtonClicked(button);
			return true;
		}
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;

		static EtceteraAndroidManager() { Engine.Resetting += () => alertButtonClickedEvent = null; }

		internal static void AlertButtonClicked(string button)
		{
			if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
		}
	}
}
