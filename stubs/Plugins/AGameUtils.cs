// A plain stand-in for the studio's utility plug-in, not the plug-in itself: the feedback mail is
// a mailto: link opened through Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:feedback@example.com?subject=Feedback");
	}
}
