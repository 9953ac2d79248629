// Stand-ins for two ABP value types that the module's definitions use and no registry serves here.
using System;

namespace Volo.Abp.Validation.StringValues
{
    /// <summary>
    /// Marks a feature whose value is an on/off toggle ("true" or "false").
    /// </summary>
    public class ToggleStringValueType
    {
    }
}

namespace Volo.Abp.MultiTenancy
{
    /// <summary>
    /// Where a definition applies: to tenants, to the host, or to both.
    /// </summary>
    [Flags]
    public enum MultiTenancySides
    {
        Tenant = 1,
        Host = 2,
        Both = 3
    }
}
