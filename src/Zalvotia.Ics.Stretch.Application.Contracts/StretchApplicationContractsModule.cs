/*
 * Empty ABP module for the contracts assembly, with no dependencies or configuration.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Stretch;

public class StretchApplicationContractsModule : AbpModule
{
}
