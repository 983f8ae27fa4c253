/*
 * Declares an empty ABP module with no services or configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Cpm;

public class CpmApplicationContractsModule : AbpModule
{
}
