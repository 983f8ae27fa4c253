/*
 * Registers the HTTP API module: it makes MVC scan this assembly for controllers and lets
 * CpmResource fall back to the shared ABP UI texts.
 */
using Localization.Resources.AbpUi;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Cpm.Localization;

namespace Zalvotia.Ics.Cpm;

[DependsOn(
    typeof(CpmApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class CpmHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Pre-configuration runs before MVC is built, so the controllers here get discovered;
            // the IfNotExists form avoids adding the same assembly twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(CpmHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Get<CpmResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
}
