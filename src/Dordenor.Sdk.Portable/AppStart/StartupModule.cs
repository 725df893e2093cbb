/*
 * Autofac module base: Load only calls RegisterServices, which is empty unless overridden, and
 * subclasses must supply ModuleName.
 */
using Autofac;

namespace Dordenor.Sdk.Portable.AppStart
{
	public abstract class StartupModule : Module
	{
		public abstract string ModuleName { get; }

		protected override void Load(ContainerBuilder builder)
		{
			RegisterServices(builder);
		}

		protected virtual void RegisterServices(ContainerBuilder builder)
		{
		}
	}
}
