// Stand-in for the IMA ads SDK.
namespace Com.Google.Ads.Interactivemedia.V3.Api
{
	/// <summary>
	/// Lists only a subset here; the real IMA enum also has values such as Skipped and Tapped.
	/// </summary>
	public enum AdEventAdEventType
	{
		Loaded,
		ContentPauseRequested,
		Started,
		AdProgress,
		Paused,
		Resumed,
		Completed,
		ContentResumeRequested,
		AllAdsCompleted,
		Clicked,
	}

	public interface IAdEvent
	{
		AdEventAdEventType Type { get; }
		Ad Ad { get; }
	}

	public interface IAdEventAdEventListener
	{
		void OnAdEvent(IAdEvent adEvent);
	}

	public class AdPodInfo
	{
		public int AdPosition { get; set; }
		public int PodIndex { get; set; }
		public int TotalAds { get; set; }
	}

	public class Ad
	{
		public AdPodInfo AdPodInfo { get; set; }
		public string Description { get; set; }
		public string Title { get; set; }
	}

	public class AdEvent : IAdEvent
	{
		public AdEventAdEventType Type { get; set; }
		public Ad Ad { get; set; }
	}
}

namespace Com.Google.Ads.Interactivemedia.V3.Api.Player
{
	public class VideoProgressUpdate
	{
		public static readonly VideoProgressUpdate VideoTimeNotReady = new VideoProgressUpdate { CurrentTime = -1, Duration = -1 };

		public float CurrentTime { get; init; }
		public float Duration { get; init; }
	}
}
