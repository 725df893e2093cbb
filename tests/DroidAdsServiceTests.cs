/*
 * Exercises the Autofac-registered Android ads service. Each test class instance builds its own
 * container and resolves the service from the root. Create builds ad sources, and the tests then
 * drive the loader found inside the resulting AdsMediaSource directly. They feed its listener
 * events, set its AdProgress and read its Released flag, then check what the service publishes or
 * reports.
 */
using System;
using Autofac;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Ads.Interactivemedia.V3.Api.Player;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Dordenor.Player.Plugins.Abstractions.Data;
using Dordenor.Player.Plugins.Abstractions.Services;
using Xunit;

namespace Dordenor.Player.Plugins.Ads.Droid.Tests
{
	public class DroidAdsServiceTests
	{
		readonly IContainer container;
		readonly IDroidAdsService service;

		public DroidAdsServiceTests()
		{
			var builder = new ContainerBuilder();
			builder.RegisterModule(new AppStart.DordenorPlayerPluginsAdsDroidModule());
			container = builder.Build();
			service = container.Resolve<IDroidAdsService>();
		}

		/// <summary>
		/// Defaults the content to a new ProgressiveMediaSource and casts the untyped result, so
		/// any other return type fails the test with InvalidCastException.
		/// </summary>
		AdsMediaSource Create(string adTag, object content = null) =>
			(AdsMediaSource)service.CreateAdsMediaSource(content ?? new ProgressiveMediaSource(), adTag, new ProgressiveMediaSource.Factory());

		[Fact]
		public void Module()
		{
			var scope = container.BeginLifetimeScope();
			var scoped = scope.Resolve<IDroidAdsService>();
			// Within one lifetime scope both interfaces resolve to the same instance, which
			// differs from the root-scope one.
			Assert.Same(scoped, scope.Resolve<IBaseAdsService>());
			Assert.NotSame(scoped, service);
			var loader = Create("a").AdsLoader;
			// Disposing the container is expected to release the loader the root service created.
			container.Dispose();
			Assert.True(loader.Released);
		}

		[Fact]
		public void CreateAdsMediaSource()
		{
			var content = new ProgressiveMediaSource();
			var loader = Create("a", content).AdsLoader;
			Assert.Equal("a", loader.AdTagUri.ToString());
			Assert.Same(service, loader.AdEventListener);
			Assert.Same(content, Create("b", content).ContentMediaSource);
			// Without a release in between, a call with a new tag is expected to hand back the
			// existing loader rather than build another.
			Assert.Same(loader, Create("b").AdsLoader);
			Assert.Throws<ArgumentException>(() => Create("a", "content"));
		}

		[Fact]
		public void AdEvents()
		{
			AdvertEventData received = null;
			service.OnAdvertEvent.Subscribe(data => received = data);
			var listener = Create("a").AdsLoader.AdEventListener;
			listener.OnAdEvent(new AdEvent { Type = AdEventAdEventType.Started, Ad = new Ad { Title = "T", AdPodInfo = new AdPodInfo { AdPosition = 2, TotalAds = 3 } } });
			Assert.Equal((AdvertEventType.Started, "T", 2, 3), (received.EventType, received.Title, received.AdPosition, received.TotalAds));
			// Clicked has no AdvertEventType counterpart, so nothing is published and received
			// still holds the Started data.
			listener.OnAdEvent(new AdEvent { Type = AdEventAdEventType.Clicked });
			Assert.Equal(AdvertEventType.Started, received.EventType);
			listener.OnAdEvent(new AdEvent { Type = AdEventAdEventType.Completed });
			Assert.Equal((AdvertEventType.Completed, null, null), (received.EventType, received.Title, received.AdPosition));
		}

		[Fact]
		public void GetAdPlaybackInfo()
		{
			// Before any loader exists, Duration is 0; once one exists, its progress is
			// VideoTimeNotReady (-1, -1), which must not count as playing.
			Assert.Equal(0, service.GetAdPlaybackInfo().Duration);
			var loader = Create("a").AdsLoader;
			Assert.False(service.GetAdPlaybackInfo().IsPlaying);
			loader.AdProgress = new VideoProgressUpdate { CurrentTime = 5, Duration = 30 };
			var info = service.GetAdPlaybackInfo();
			Assert.Equal((5d, 30d, true), (info.Progress, info.Duration, info.IsPlaying));
		}

		[Fact]
		public void Release()
		{
			var loader = Create("a").AdsLoader;
			service.Release();
			Assert.True(loader.Released);
			// After Release, the next call builds a fresh loader for the new tag, unlike the reuse
			// expected in CreateAdsMediaSource.
			Assert.Equal("b", Create("b").AdsLoader.AdTagUri.ToString());
		}
	}
}
