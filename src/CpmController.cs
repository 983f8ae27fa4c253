/*
 * Base for this module's API controllers, pointing their localization at CpmResource.
 */
using Zalvotia.Ics.Cpm.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Cpm;

public abstract class CpmController : AbpController
{
    protected CpmController()
    {
        LocalizationResource = typeof(CpmResource);
    }
}
