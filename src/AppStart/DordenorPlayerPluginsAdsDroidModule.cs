/*
 * Registers the Android ads service in the Autofac container when this startup module runs, after
 * the base module's own registrations.
 */
using Autofac;
using Dordenor.Player.Plugins.Abstractions.Data;
using Dordenor.Player.Plugins.Abstractions.Services;
using Dordenor.Player.Plugins.Ads.Droid.Services.Implementations;
using Dordenor.Sdk.Portable.AppStart;

namespace Dordenor.Player.Plugins.Ads.Droid.AppStart
{
	public class DordenorPlayerPluginsAdsDroidModule: StartupModule
	{
		public override string ModuleName => "DordenorPlayerPluginsAdsDroid";

		protected override void RegisterServices(ContainerBuilder builder)
		{
			base.RegisterServices(builder);

			// Within one lifetime scope, both interfaces resolve to the same instance, so they
			// share its ad loader and event stream.
			builder.RegisterType<DroidAdsService>()
				.As<IDroidAdsService>()
				.As<IBaseAdsService>()
				.InstancePerLifetimeScope();
		}
	}
}
