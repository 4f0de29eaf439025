/*
 * Integration tests against the database reached by Program.OpenDatabase, run after
 * GddDatabaseFixture has reset and seeded it. Each test reads the seeded rows through a fresh
 * context and checks their values, links and enum storage. It then passes AssertRefused a new row
 * that repeats one seeded value, and that insert must fail with a duplicate key error rather than
 * any other database error.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using Peltafen.Compliance.GddExample;
using Peltafen.Compliance.GddModule.Entities;
using Xunit;

namespace Peltafen.Compliance.GddCore.Tests
{
    /// <summary>
    /// The fixture is built once for this class, so every test sees the rows Program.Store wrote.
    /// </summary>
    public class GddDbContextTests : IClassFixture<GddDatabaseFixture>
    {
        private const int TenantId = Program.TenantId;
        private const long EmpresaId = Program.EmpresaId;

        [Fact]
        public void Stores_apis_with_their_type_as_text_and_refuses_a_repeated_name()
        {
            using (var db = Program.OpenDatabase())
            {
                // Ordered by name: Cotizacion was seeded as Rest and Padron as Soap.
                Assert.Equal(new[] { ApiType.Rest, ApiType.Soap }, db.Apis.OrderBy(a => a.Nombre).Select(a => a.TipoApi));
                // Reads the raw column to show the enum is stored as its name, not a number; the
                // scalar query expects the column aliased Value.
                Assert.Equal(new[] { "Rest", "Soap" }, db.Database.SqlQuery<string>($"SELECT TipoApi AS Value FROM GddApis ORDER BY Nombre"));
            }
            // Only Nombre repeats a seeded row; type and call differ, so the refusal can come from
            // the name alone.
            AssertRefused(new Api { TenantId = TenantId, EmpresaId = EmpresaId, Nombre = "Padron", TipoApi = ApiType.Rest, LlamadaApi = "GET /padron" });
        }

        [Fact]
        public void Stores_repository_columns_with_their_data_type_and_kind_and_refuses_a_repeated_title()
        {
            using (var db = Program.OpenDatabase())
            {
                // Ordered by title: Importe comes before Moneda.
                var columnas = db.RepositoriosColumnas.Include(c => c.TipoDescripcion).OrderBy(c => c.Titulo).ToList();
                Assert.Equal(new[] { DataType.Decimal, DataType.String }, columnas.Select(c => c.TipoDato));
                // Importe never set TipoInformacion, so it reads as Free, the enum's default.
                Assert.Equal(new[] { DataKind.Free, DataKind.Description }, columnas.Select(c => c.TipoInformacion));
                Assert.Equal(new[] { null, "Moneda" }, columnas.Select(c => c.TipoDescripcion?.Titulo));
                // Same repository and the title Importe again, with a different data type.
                AssertRefused(new RepositorioColumna { TenantId = TenantId, RepositorioId = columnas[0].RepositorioId, Titulo = "Importe", TipoDato = DataType.Integer });
            }
        }

        [Fact]
        public void Stores_a_form_on_its_repository_and_refuses_a_repeated_name_in_the_module()
        {
            using (var db = Program.OpenDatabase())
            {
                // Single throws unless exactly one form was seeded.
                var formulario = db.Formularios.Include(f => f.Repositorio).Single();
                Assert.Equal(FormType.Entry, formulario.TipoFormulario);
                Assert.Equal("Facturas", formulario.Repositorio.Descripcion);
                // Repeats module GDD and name Carga on the same repository.
                AssertRefused(new Formulario { TenantId = TenantId, EmpresaId = EmpresaId, Modulo = "GDD", Nombre = "Carga", RepositorioId = formulario.RepositorioId });
            }
        }

        [Fact]
        public void Stores_description_items_with_their_type_and_refuses_a_repeated_legend()
        {
            using (var db = Program.OpenDatabase())
            {
                var items = db.ItemsDescripcion.Include(i => i.TipoDescripcion).OrderBy(i => i.Leyenda).ToList();
                // Ordered by legend, Dolar comes before Peso, both under Moneda.
                Assert.Equal(new[] { "Moneda: Dolar", "Moneda: Peso" }, items.Select(i => $"{i.TipoDescripcion.Titulo}: {i.Leyenda}"));
                // items[0] is Dolar, so this reuses the Moneda type with the legend Peso.
                AssertRefused(new ItemDescripcion { TenantId = TenantId, TipoDescripcionId = items[0].TipoDescripcionId, Leyenda = "Peso" });
            }
        }

        [Fact]
        public void Stores_workflow_steps_after_their_earlier_step_and_refuses_a_repeated_process()
        {
            using (var db = Program.OpenDatabase())
            {
                // Ordering by Id puts Revision first, since it was saved in an earlier
                // SaveChanges.
                var pasos = db.WorkflowsPasos.Include(p => p.Workflow).Include(p => p.OUTratamiento).OrderBy(p => p.Id).ToList();
                // The first step has no earlier step; the second points to the first.
                Assert.Equal(new int?[] { null, pasos[0].Id }, pasos.Select(p => p.PasoAnteriorId));
                Assert.All(pasos, p => Assert.Equal("Aprobacion", p.Workflow.Proceso));
                Assert.All(pasos, p => Assert.Equal(pasos[0].OUTratamientoId, p.OUTratamiento.Id));
            }
            // Same tenant, company and process name as the seeded workflow.
            AssertRefused(new Workflow { TenantId = TenantId, EmpresaId = EmpresaId, Proceso = "Aprobacion" });
        }

        /// <summary>
        /// Uses its own context, so the new row is the only pending change. The save fails, so the
        /// seeded rows other tests read are left as they were. Checking the MySQL error code turns
        /// away refusals for other reasons, such as a missing foreign key.
        /// </summary>
        private static void AssertRefused(object entity)
        {
            using (var db = Program.OpenDatabase())
            {
                db.Add(entity);
                var exception = Assert.Throws<DbUpdateException>(() => db.SaveChanges());
                Assert.Equal(MySqlErrorCode.DuplicateKeyEntry, Assert.IsType<MySqlException>(exception.InnerException).ErrorCode);
            }
        }
    }
}
