// Stand-in for ExoPlayer and its IMA extension.
using Android.App;
using Android.Net;
using Android.Widget;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Ads.Interactivemedia.V3.Api.Player;

namespace Com.Google.Android.Exoplayer2.Source
{
	public interface IMediaSource
	{
	}

	public class ProgressiveMediaSource : IMediaSource
	{
		public class Factory : Ads.AdsMediaSource.IMediaSourceFactory
		{
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Source.Ads
{
	public class AdsMediaSource : IMediaSource
	{
		public interface IMediaSourceFactory
		{
		}

		/// <summary>
		/// Ignores the factory and the view group here, unlike ExoPlayer, which uses them to create
		/// ad sources and show the ad UI.
		/// </summary>
		public AdsMediaSource(IMediaSource contentMediaSource, IMediaSourceFactory adMediaSourceFactory, Ext.Ima.ImaAdsLoader adsLoader, FrameLayout adUiViewGroup)
		{
			ContentMediaSource = contentMediaSource;
			AdsLoader = adsLoader;
		}

		public IMediaSource ContentMediaSource { get; }
		public Ext.Ima.ImaAdsLoader AdsLoader { get; }
	}
}

namespace Com.Google.Android.Exoplayer2.Ext.Ima
{
	public class ImaAdsLoader : Java.Lang.Object
	{
		public IAdEventAdEventListener AdEventListener { get; private set; }
		public Uri AdTagUri { get; private set; }
		public VideoProgressUpdate AdProgress { get; set; } = VideoProgressUpdate.VideoTimeNotReady;
		public bool Released { get; private set; }

		/// <summary>
		/// Only sets a flag here; the real loader releases its IMA ads manager and resources.
		/// </summary>
		public void Release()
		{
			Released = true;
		}

		public class Builder
		{
			readonly ImaAdsLoader loader = new ImaAdsLoader();

			public Builder(Activity context)
			{
			}

			public Builder SetAdEventListener(IAdEventAdEventListener adEventListener)
			{
				loader.AdEventListener = adEventListener;
				return this;
			}

			public ImaAdsLoader BuildForAdTag(Uri adTagUri)
			{
				loader.AdTagUri = adTagUri;
				return loader;
			}
		}
	}
}
