// The stand-in for the phone's com.unity3d.player.UnityPlayer: only its currentActivity.
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static readonly android.app.Activity currentActivity = new android.app.Activity();
	}
}
