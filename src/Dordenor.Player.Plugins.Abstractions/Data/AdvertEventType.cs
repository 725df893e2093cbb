/*
 * Ad lifecycle events the service reports, named like the IMA event types.
 */
namespace Dordenor.Player.Plugins.Abstractions.Data
{
	public enum AdvertEventType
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
	}
}
