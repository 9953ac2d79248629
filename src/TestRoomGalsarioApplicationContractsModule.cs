/*
 * Registers the contracts module, which depends on shared domain types, application DTO bases,
 * authorization and the features module that the permission state checks use.
 */
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Features;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.TestRoomGalsario;

[DependsOn(
    typeof(TestRoomGalsarioDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule)
)]
[DependsOn(typeof(AbpFeaturesModule))]
public class TestRoomGalsarioApplicationContractsModule : AbpModule
{

}
