// Stand-in for ABP Zero's organization unit (package Abp.Zero.Common, not served here).
using Abp.Domain.Entities;

namespace Abp.Organizations
{
    /// <summary>
    /// Unlike ABP Zero's class, this stub has no required Code or DisplayName.
    /// </summary>
    public class OrganizationUnit : Entity<long>
    {
    }
}
