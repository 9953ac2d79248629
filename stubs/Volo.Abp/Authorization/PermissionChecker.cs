// Stand-in for ABP's permission checking (Volo.Abp.Authorization), which no registry serves here.
// There are no users or grants (the identity and permission-management modules are not rebuilt): a
// permission is granted when it is defined and its state checkers say it is enabled.
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions
{
    public interface IPermissionChecker
    {
        Task<bool> IsGrantedAsync(string name);
    }

    public class PermissionChecker : IPermissionChecker, ITransientDependency
    {
        private readonly IPermissionDefinitionManager _permissionDefinitionManager;
        private readonly ISimpleStateCheckerManager<PermissionDefinition> _stateCheckerManager;

        public PermissionChecker(IPermissionDefinitionManager permissionDefinitionManager, ISimpleStateCheckerManager<PermissionDefinition> stateCheckerManager)
        {
            _permissionDefinitionManager = permissionDefinitionManager;
            _stateCheckerManager = stateCheckerManager;
        }

        public async Task<bool> IsGrantedAsync(string name)
        {
            var permission = await _permissionDefinitionManager.GetOrNullAsync(name);
            return permission != null && await _stateCheckerManager.IsEnabledAsync(permission);
        }
    }
}

namespace Volo.Abp.Authorization
{
    /// <summary>
    /// Thrown when a call's permission is not granted.
    /// </summary>
    public class AbpAuthorizationException : AbpException
    {
        public AbpAuthorizationException(string message) : base(message)
        {
        }
    }
}
