/*
 * Registers the core module after ComplianceCoreSharedModule, with no initialization of its own.
 */
using Abp.Modules;

namespace Peltafen.Compliance.GddModule
{
    [DependsOn(typeof(ComplianceCoreSharedModule))]
    public class GddCoreModule : AbpModule
    {
        public override void Initialize()
        {
        }
    }
}
