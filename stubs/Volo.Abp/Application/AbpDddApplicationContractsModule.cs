// Stand-in for ABP's AbpDddApplicationContractsModule, which no registry serves here. Loading it
// registers this assembly's services by convention.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

public class AbpDddApplicationContractsModule : AbpModule
{
}
