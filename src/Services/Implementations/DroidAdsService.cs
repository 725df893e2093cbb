/*
 * Wraps an ExoPlayer media source with IMA ad playback on Android and republishes IMA ad events as
 * AdvertEventData through an observable. CreateAdsMediaSource builds one ImaAdsLoader on first use
 * and registers this object as its event listener. OnAdEvent and GetAdPlaybackInfo both read from
 * that shared loader. Release drops the loader, so the next CreateAdsMediaSource call builds a new
 * one. Dispose also releases the event subject.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using Android.Net;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Ads.Interactivemedia.V3.Api.Player;
using Com.Google.Android.Exoplayer2.Ext.Ima;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Dordenor.Player.Plugins.Abstractions.Data;
using Dordenor.Player.Plugins.Abstractions.Services;
using Plugin.CurrentActivity;

namespace Dordenor.Player.Plugins.Ads.Droid.Services.Implementations
{
	public class DroidAdsService : Java.Lang.Object, IDroidAdsService, IAdEventAdEventListener
	{
		public DroidAdsService()
		{
		}

		protected DroidAdsService(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		protected ImaAdsLoader adsLoader;
		protected Subject<AdvertEventData> onAdvertEvent = new Subject<AdvertEventData>();
		protected bool disposed;

		/// <summary>
		/// IMA event types missing from this map are dropped by OnAdEvent and never reach
		/// subscribers.
		/// </summary>
		protected readonly Dictionary<AdEventAdEventType, AdvertEventType> adEventsMap =
			new Dictionary<AdEventAdEventType, AdvertEventType>
			{
				{ AdEventAdEventType.Loaded, AdvertEventType.Loaded },
				{ AdEventAdEventType.ContentPauseRequested, AdvertEventType.ContentPauseRequested },
				{ AdEventAdEventType.Started, AdvertEventType.Started },
				{ AdEventAdEventType.AdProgress, AdvertEventType.AdProgress },
				{ AdEventAdEventType.Paused, AdvertEventType.Paused },
				{ AdEventAdEventType.Resumed, AdvertEventType.Resumed },
				{ AdEventAdEventType.Completed, AdvertEventType.Completed },
				{ AdEventAdEventType.ContentResumeRequested, AdvertEventType.ContentResumeRequested },
				{ AdEventAdEventType.AllAdsCompleted, AdvertEventType.AllAdsCompleted },
			};

		#region IDroidAdsService

		public IObservable<AdvertEventData> OnAdvertEvent => onAdvertEvent;

		/// <summary>
		/// Parameters are typed as object so callers need no ExoPlayer types; a wrong runtime type
		/// for either argument throws ArgumentException.
		/// </summary>
		public virtual object CreateAdsMediaSource(object mediaSource, string adTagUriString, object mediaSourceFactory)
		{
			var exoMediaSource = mediaSource as IMediaSource;
			var exoMediaSourceFactory = mediaSourceFactory as AdsMediaSource.IMediaSourceFactory;

			if (exoMediaSource == null || exoMediaSourceFactory == null)
			{
				throw new ArgumentException("Invalid argument types passed to DroidAdsService.CreateAdsMediaSource().");
			}

			var activity = CrossCurrentActivity.Current.Activity;

			// The ad tag URI is only read when the loader is built, so later calls reuse the first
			// tag until Release clears the loader.
			if (adsLoader == null)
			{
				var builder = new ImaAdsLoader.Builder(activity);
				builder.SetAdEventListener(this);

				adsLoader = builder
					.BuildForAdTag(Android.Net.Uri.Parse(adTagUriString));
			}

			// Each returned source gets its own new FrameLayout, built on the current activity, as
			// its ad overlay container.
			var frameLayout = new Android.Widget.FrameLayout(activity);

			return new AdsMediaSource(exoMediaSource, exoMediaSourceFactory, adsLoader, frameLayout);
		}

		public virtual AdPlaybackInfo GetAdPlaybackInfo()
		{
			var playbackInfo = new AdPlaybackInfo();

			if (adsLoader?.AdProgress != null)
			{
				playbackInfo.Progress = adsLoader.AdProgress.CurrentTime;
				playbackInfo.Duration = adsLoader.AdProgress.Duration;
				// Ad playback counts as playing once the current time differs from the not-ready
				// sentinel's time.
				playbackInfo.IsPlaying = adsLoader.AdProgress.CurrentTime != VideoProgressUpdate.VideoTimeNotReady.CurrentTime;
			}

			return playbackInfo;
		}

		/// <summary>
		/// Releasing and nulling the loader lets a later CreateAdsMediaSource build a new loader
		/// with a possibly different tag.
		/// </summary>
		public virtual void Release()
		{
			adsLoader?.Release();
			adsLoader = null;
		}

		#endregion

		#region IAdEventAdEventListener

		public virtual void OnAdEvent(IAdEvent adEvent)
		{
			// Pod fields stay null when the event carries no ad or pod info, for example on
			// AllAdsCompleted.
			if (adEventsMap.TryGetValue(adEvent.Type, out var eventType))
			{
				var data = new AdvertEventData
				{
					AdPosition = adEvent.Ad?.AdPodInfo?.AdPosition,
					Description = adEvent.Ad?.Description,
					EventType = eventType,
					PodIndex = adEvent.Ad?.AdPodInfo?.PodIndex,
					Title = adEvent.Ad?.Title,
					TotalAds = adEvent.Ad?.AdPodInfo?.TotalAds,
				};

				onAdvertEvent.OnNext(data);
			}
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// The flag makes cleanup run once even if Dispose is called repeatedly, while the base
			// Dispose still runs on every call.
			if (!disposed)
			{
				if (disposing)
				{
					onAdvertEvent?.Dispose();
					onAdvertEvent = null;

					adsLoader?.Release();
					adsLoader?.Dispose();
					adsLoader = null;
				}

				disposed = true;
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
