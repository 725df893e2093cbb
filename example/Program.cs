// Arguments: AD_TAG PROGRESS DURATION EVENT_TYPE...
#:project ../src
using Android.App;
using Autofac;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Ads.Interactivemedia.V3.Api.Player;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Dordenor.Player.Plugins.Abstractions.Services;
using Dordenor.Player.Plugins.Ads.Droid.AppStart;
using Plugin.CurrentActivity;

var builder = new ContainerBuilder();
builder.RegisterModule(new DordenorPlayerPluginsAdsDroidModule());
using var container = builder.Build();
CrossCurrentActivity.Current.Activity = new Activity();
var ads = container.Resolve<IDroidAdsService>();
ads.OnAdvertEvent.Subscribe(data => Console.WriteLine($"{data.EventType}: {data.Title}"));

// The service returns object, so the cast is needed to reach the loader; args[0] becomes the ad
// tag, and the loader's listener and progress are then driven by hand.
var loader = ((AdsMediaSource)ads.CreateAdsMediaSource(new ProgressiveMediaSource(), args[0], new ProgressiveMediaSource.Factory())).AdsLoader;
foreach (var type in args[3..])
{
	loader.AdEventListener.OnAdEvent(new AdEvent { Type = Enum.Parse<AdEventAdEventType>(type), Ad = new Ad { Title = "Sample ad" } });
}

// For example, arguments 5 and 30 should print "5s of 30s, playing: True" before the release.
loader.AdProgress = new VideoProgressUpdate { CurrentTime = float.Parse(args[1]), Duration = float.Parse(args[2]) };
Print();
ads.Release();
Print();

void Print()
{
	var info = ads.GetAdPlaybackInfo();
	Console.WriteLine($"{info.Progress}s of {info.Duration}s, playing: {info.IsPlaying}");
}
