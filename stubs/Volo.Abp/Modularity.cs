// Stand-in for the ABP Framework, which no registry here serves.
using System.Reflection;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.Modularity;

namespace Volo.Abp
{
    public class RemoteServiceAttribute(bool isEnabled = true) : Attribute
    {
        public bool IsEnabled { get; set; } = isEnabled;
        public string Name { get; set; }
    }
}

namespace Volo.Abp.Modularity
{
    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
        internal List<object> PreConfigureActions { get; } = [];
    }

    public abstract class AbpModule
    {
        internal ServiceConfigurationContext Context { get; set; }

        public virtual void PreConfigureServices(ServiceConfigurationContext context) { }

        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        protected void PreConfigure<T>(Action<T> action) => Context.PreConfigureActions.Add(action);

        protected void Configure<T>(Action<T> action) where T : class => Context.Services.Configure(action);

        protected void ExecutePreConfiguredActions<T>(T options)
        {
            foreach (var action in Context.PreConfigureActions.OfType<Action<T>>()) action(options);
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpServiceCollectionExtensions
    {
        public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services) where TStartupModule : AbpModule
        {
            var modules = new List<AbpModule>();
            void Load(Type type)
            {
                if (modules.Any(m => m.GetType() == type)) return;
                foreach (var dependency in type.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes)) Load(dependency);
                modules.Add((AbpModule)Activator.CreateInstance(type));
            }
            Load(typeof(TStartupModule));
            var context = new ServiceConfigurationContext(services);
            modules.ForEach(m => m.Context = context);
            modules.ForEach(m => m.PreConfigureServices(context));
            // Unlike ABP, this stub runs no PostConfigureServices step after ConfigureServices.
            modules.ForEach(m => m.ConfigureServices(context));
            // This stub registers only concrete IApplicationService classes, and only as transient
            // under the interface named "I" plus the class name, unlike ABP, which also registers
            // classes marked ITransientDependency, IScopedDependency or ISingletonDependency.
            foreach (var type in modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes()))
            {
                if (type.IsClass && !type.IsAbstract && typeof(IApplicationService).IsAssignableFrom(type) && type.GetInterface("I" + type.Name) is { } serviceType)
                    services.AddTransient(serviceType, type);
            }
            return services;
        }

        public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly))
                builder.AddApplicationPart(assembly);
            return builder;
        }
    }
}
