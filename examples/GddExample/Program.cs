/*
 * Console example that wipes the GDD database, seeds one small set of linked rows, prints them
 * back with their related rows loaded, and then tries to insert an API whose name is already
 * taken. OpenDatabase and Store are also called by the test fixture, so the values seeded here are
 * exactly what the tests assert. Store has to run before any read, because it drops and recreates
 * the schema.
 */
using System;
using System.Linq;
using Abp;
using Abp.Organizations;
using Microsoft.EntityFrameworkCore;
using Peltafen.Compliance.GddModule;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddExample
{
    public class Program
    {
        /// <summary>
        /// Shared with the tests, so rows they build fall in the same tenant and company as the
        /// seeded ones.
        /// </summary>
        public const int TenantId = 1;
        public const long EmpresaId = 1;

        public static void Main()
        {
            using (var bootstrapper = AbpBootstrapper.Create<GddCoreModule>())
            using (var db = OpenDatabase())
            {
                bootstrapper.Initialize();
                Store(db);

                // Store clears the change tracker, so navigations are only filled through Include;
                // without it Repositorio would be null and the print would throw. TipoDescripcion
                // is null-checked because the Importe column has none.
                foreach (var columna in db.RepositoriosColumnas.Include(c => c.Repositorio).Include(c => c.TipoDescripcion))
                    Console.WriteLine($"Columna {columna.Repositorio.Descripcion}.{columna.Titulo}: {columna.TipoDato} {columna.TipoInformacion} {columna.TipoDescripcion?.Titulo}");
                foreach (var item in db.ItemsDescripcion.Include(i => i.TipoDescripcion))
                    Console.WriteLine($"Item {item.TipoDescripcion.Titulo}: {item.Leyenda}");
                foreach (var formulario in db.Formularios.Include(f => f.Repositorio))
                    Console.WriteLine($"Formulario {formulario.Nombre}: {formulario.TipoFormulario} sobre {formulario.Repositorio.Descripcion}");
                foreach (var api in db.Apis)
                    Console.WriteLine($"Api {api.Nombre}: {api.TipoApi}");
                // For the first step PasoAnteriorId is null and prints as empty.
                foreach (var paso in db.WorkflowsPasos.Include(p => p.Workflow))
                    Console.WriteLine($"Paso {paso.Workflow.Proceso}.{paso.Paso}: anterior {paso.PasoAnteriorId}, unidad {paso.OUTratamientoId}");

                // Reuses the seeded name Cotizacion with a different type and call, so only the
                // name repeats.
                db.Apis.Add(new Api { TenantId = TenantId, EmpresaId = EmpresaId, Nombre = "Cotizacion", TipoApi = ApiType.Soap, LlamadaApi = "Cotizar" });
                try
                {
                    db.SaveChanges();
                }
                catch (DbUpdateException ex)
                {
                    // A failed save is reported with the provider's message instead of ending the
                    // program.
                    Console.WriteLine($"Rechazada: {ex.InnerException?.Message}");
                }
            }
        }

        /// <summary>
        /// Each call returns a new context that the caller must dispose; GDD_DB overrides the local
        /// default connection. The server version is given explicitly, so no connection is opened
        /// just to detect it.
        /// </summary>
        public static GddDbContext OpenDatabase()
        {
            var connectionString = Environment.GetEnvironmentVariable("GDD_DB") ?? "Server=localhost;Database=gdd;User=gdd;Password=gdd";
            return new GddDbContext(new DbContextOptionsBuilder<GddDbContext>()
                .UseMySql(connectionString, new MariaDbServerVersion(new Version(10, 11)))
                .Options);
        }

        public static void Store(GddDbContext db)
        {
            // Dropping first makes every call start from an empty schema, so the fixed seed values
            // never collide with earlier runs.
            db.Database.EnsureDeleted();
            db.Database.EnsureCreated();

            // Not added directly: EF inserts it through the items and the Moneda column that
            // reference this same instance, giving one row.
            var moneda = new TipoDescripcion { TenantId = TenantId, EmpresaId = EmpresaId, Titulo = "Moneda" };
            db.ItemsDescripcion.AddRange(
                new ItemDescripcion { TenantId = TenantId, TipoDescripcion = moneda, Leyenda = "Peso" },
                new ItemDescripcion { TenantId = TenantId, TipoDescripcion = moneda, Leyenda = "Dolar" });

            // Like moneda, saved through the columns and the form that point to it, so all three
            // share one repository row.
            var facturas = new Repositorio { TenantId = TenantId, EmpresaId = EmpresaId, Descripcion = "Facturas" };
            db.RepositoriosColumnas.AddRange(
                new RepositorioColumna { TenantId = TenantId, Repositorio = facturas, Titulo = "Importe", TipoDato = DataType.Decimal, Precision = 18, Escala = 2 },
                new RepositorioColumna { TenantId = TenantId, Repositorio = facturas, Titulo = "Moneda", TipoDato = DataType.String, TipoInformacion = DataKind.Description, TipoDescripcion = moneda });
            db.Formularios.Add(new Formulario { TenantId = TenantId, EmpresaId = EmpresaId, Modulo = "GDD", Nombre = "Carga", TipoFormulario = FormType.Entry, Repositorio = facturas });

            db.Apis.AddRange(
                new Api { TenantId = TenantId, EmpresaId = EmpresaId, Nombre = "Cotizacion", TipoApi = ApiType.Rest, LlamadaApi = "GET /cotizaciones" },
                new Api { TenantId = TenantId, EmpresaId = EmpresaId, Nombre = "Padron", TipoApi = ApiType.Soap, LlamadaApi = "ConsultarPadron" });

            // One new OrganizationUnit row, which the second step reuses so both steps point to
            // the same unit.
            var revision = new WorkflowPaso { TenantId = TenantId, Paso = "Revision", Workflow = new Workflow { TenantId = TenantId, EmpresaId = EmpresaId, Proceso = "Aprobacion" }, OUTratamiento = new OrganizationUnit() };
            db.WorkflowsPasos.Add(revision);
            // Gives revision its database Id, which the next step copies into PasoAnteriorId as a
            // plain value; before this save revision.Id holds no assigned key.
            db.SaveChanges();
            db.WorkflowsPasos.Add(new WorkflowPaso { TenantId = TenantId, Paso = "Aprobacion", Workflow = revision.Workflow, OUTratamiento = revision.OUTratamiento, PasoAnteriorId = revision.Id });
            db.SaveChanges();
            // Detaches everything so later reads come fresh from the database rather than from
            // these instances.
            db.ChangeTracker.Clear();
        }
    }
}
