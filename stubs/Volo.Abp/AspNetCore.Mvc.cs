// Stand-in for the ABP Framework, which no registry here serves.
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc
{
    public abstract class AbpController : Controller
    {
        public Type LocalizationResource { get; set; }
    }

    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            ExecutePreConfiguredActions(context.Services.AddControllers(options =>
            {
                options.Conventions.Add(new BodyBindingConvention());
                options.Filters.Add(new EntityNotFoundFilter());
            }));
        }
    }

    internal class BodyBindingConvention : IActionModelConvention
    {
        public void Apply(ActionModel action)
        {
            if (!action.Attributes.OfType<IActionHttpMethodProvider>().SelectMany(a => a.HttpMethods).Any(m => m is "POST" or "PUT")) return;
            foreach (var parameter in action.Parameters)
            {
                if (parameter.BindingInfo?.BindingSource == null && !TypeDescriptor.GetConverter(parameter.ParameterType).CanConvertFrom(typeof(string)))
                    (parameter.BindingInfo ??= new BindingInfo()).BindingSource = BindingSource.Body;
            }
        }
    }

    internal class EntityNotFoundFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            // A missing entity gives an empty 404 here, whereas ABP answers with a 404 and a JSON
            // error body.
            if (context.Exception is EntityNotFoundException) context.Result = new NotFoundResult();
        }
    }
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Get<TResource>()
        {
            // This stub adds an unregistered resource type as an empty entry, whereas ABP throws
            // for a type that was never added.
            TryAdd(typeof(TResource), new LocalizationResource());
            return this[typeof(TResource)];
        }
    }

    public class LocalizationResource
    {
        public List<Type> BaseResourceTypes { get; } = [];

        public LocalizationResource AddBaseTypes(params Type[] types)
        {
            BaseResourceTypes.AddRange(types);
            return this;
        }
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource { }
}
