/*
 * Platform-neutral copy of one ad event; the pod fields stay null when the event carries no ad.
 */
namespace Dordenor.Player.Plugins.Abstractions.Data
{
	public class AdvertEventData
	{
		public int? AdPosition { get; set; }
		public string Description { get; set; }
		public AdvertEventType EventType { get; set; }
		public int? PodIndex { get; set; }
		public string Title { get; set; }
		public int? TotalAds { get; set; }
	}
}
