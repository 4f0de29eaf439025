/*
 * Defines a form belonging to a module, with its content, help text and validation stored as text.
 * Each form points to one Repositorio. It is tenant-scoped and soft-deletable through ABP.
 */
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Peltafen.Compliance.GddModule.Entities
{
    /// <summary>
    /// The same name may be reused across modules, but only once per module, company and tenant,
    /// counting soft-deleted rows.
    /// </summary>
    [Table("GddFormularios")]
    [Index(nameof(Nombre), nameof(Modulo), nameof(EmpresaId), nameof(TenantId), IsUnique = true, Name = "UX_GddFormularios_1")]
    public class Formulario : FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        [Required]
        public Int64 EmpresaId { get; set; }
        [Required]
        [MaxLength(10)]
        public string Modulo { get; set; }
        [Required]
        [MaxLength(50)]
        public string Nombre { get; set; }
        public DateTime? FechaVigencia { get; set; }
        [Column(TypeName = "nvarchar(24)")]
        public FormType TipoFormulario { get; set; }
        /// <summary>
        /// Required key, so every form must reference an existing repository row.
        /// </summary>
        [ForeignKey(nameof(RepositorioId))]
        public Repositorio Repositorio { get; set; }
        [Required]
        public int RepositorioId { get; set; }
        /// <summary>
        /// No length limit, so on SQL Server these map to nvarchar(max).
        /// </summary>
        public string Contenido { get; set; }
        public string Ayuda { get; set; }
        public string Validacion { get; set; }
    }
}
