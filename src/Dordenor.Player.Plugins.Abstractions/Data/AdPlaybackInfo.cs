/*
 * Snapshot of the ad position and length in seconds, and whether an ad is playing.
 */
namespace Dordenor.Player.Plugins.Abstractions.Data
{
	public class AdPlaybackInfo
	{
		public double Progress { get; set; }
		public double Duration { get; set; }
		public bool IsPlaying { get; set; }
	}
}
