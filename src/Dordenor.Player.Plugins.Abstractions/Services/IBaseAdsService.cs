/*
 * Platform-independent ads contract: an event stream, a playback snapshot and release of held
 * resources.
 */
using System;
using Dordenor.Player.Plugins.Abstractions.Data;

namespace Dordenor.Player.Plugins.Abstractions.Services
{
	public interface IBaseAdsService
	{
		IObservable<AdvertEventData> OnAdvertEvent { get; }

		AdPlaybackInfo GetAdPlaybackInfo();

		void Release();
	}
}
