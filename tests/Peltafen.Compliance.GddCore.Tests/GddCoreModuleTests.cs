/*
 * Boots ABP with GddCoreModule as the start module and checks that the module manager lists
 * ComplianceCoreSharedModule among the loaded modules, and earlier than GddCoreModule.
 */
using System.Linq;
using Abp;
using Abp.Modules;
using Peltafen.Compliance.GddModule;
using Xunit;

namespace Peltafen.Compliance.GddCore.Tests
{
    public class GddCoreModuleTests
    {
        [Fact]
        public void Loads_GddCoreModule_after_the_shared_core_module()
        {
            using (var bootstrapper = AbpBootstrapper.Create<GddCoreModule>())
            {
                bootstrapper.Initialize();

                var modules = bootstrapper.IocManager.Resolve<IAbpModuleManager>().Modules.Select(m => m.Type).ToList();

                Assert.Contains(typeof(ComplianceCoreSharedModule), modules);
                Assert.Contains(typeof(GddCoreModule), modules);
                // The list index stands for load order, so the shared module must come first.
                Assert.True(modules.IndexOf(typeof(ComplianceCoreSharedModule)) < modules.IndexOf(typeof(GddCoreModule)));
            }
        }
    }
}
