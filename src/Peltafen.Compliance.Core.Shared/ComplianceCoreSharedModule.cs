/*
 * Empty ABP module that the module test expects to load before GddCoreModule.
 */
using Abp.Modules;

namespace Peltafen.Compliance
{
    public class ComplianceCoreSharedModule : AbpModule
    {
    }
}
