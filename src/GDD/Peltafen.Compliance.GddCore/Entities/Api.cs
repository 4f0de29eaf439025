/*
 * Describes a named API call that a tenant's company can define, stored in table GddApis. It uses
 * ABP's full auditing with soft delete, and ABP filters it to the current tenant.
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
    /// Unique per name within a company and tenant; IsDeleted is not in the index, so a
    /// soft-deleted row still holds its name.
    /// </summary>
    [Table("GddApis")]
    [Index(nameof(Nombre), nameof(EmpresaId), nameof(TenantId), IsUnique = true, Name = "UX_GddApis_1")]
    public class Api : FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        [Required]
        public Int64 EmpresaId { get; set; }
        [Required]
        [MaxLength(50)]
        public string Nombre { get; set; }
        [MaxLength(100)]
        public string Descripcion { get; set; }
        public DateTime? FechaVigencia { get; set; }
        /// <summary>
        /// The enum is stored in an nvarchar(24) column, so the stored value must fit 24
        /// characters.
        /// </summary>
        [Required]
        [Column(TypeName = "nvarchar(24)")]
        public ApiType TipoApi { get; set; }
        /// <summary>
        /// Holds up to 4000 characters.
        /// </summary>
        [Required]
        [MaxLength(4000)]
        public string LlamadaApi { get; set; }
        public bool EjecutaClick { get; set; }
        [MaxLength(50)]
        public string Icono { get; set; }
        public string Ayuda { get; set; }
    }
}
