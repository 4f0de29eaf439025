/*
 * Resets and seeds the database once, through Program.Store, before the tests that use it.
 */
using Peltafen.Compliance.GddExample;

namespace Peltafen.Compliance.GddCore.Tests
{
    public class GddDatabaseFixture
    {
        public GddDatabaseFixture()
        {
            using (var db = Program.OpenDatabase())
            {
                Program.Store(db);
            }
        }
    }
}
