/*
 * Adds the Android step that wraps a content source with ads, using untyped objects.
 */
namespace Dordenor.Player.Plugins.Abstractions.Services
{
	public interface IDroidAdsService : IBaseAdsService
	{
		object CreateAdsMediaSource(object mediaSource, string adTagUriString, object mediaSourceFactory);
	}
}
