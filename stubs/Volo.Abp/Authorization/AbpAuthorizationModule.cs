// Stand-in for ABP's AbpAuthorizationModule, which no registry serves here: it registers the state
// checker manager of permissions (Volo.Abp.Core's own); the definition manager comes by convention.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Modularity;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization;

public class AbpAuthorizationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton<ISimpleStateCheckerManager<PermissionDefinition>, SimpleStateCheckerManager<PermissionDefinition>>();
    }
}
