/*
 * Names a list of description items for a company within a tenant. Each ItemDescripcion references
 * one such list.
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
    /// Title is unique per company and tenant, and soft-deleted lists still count.
    /// </summary>
    [Table("GddTiposDescripcion")]
    [Index(nameof(Titulo), nameof(EmpresaId), nameof(TenantId), IsUnique = true, Name = "UX_GddTiposDescripcion_1")]
    public class TipoDescripcion : FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        [Required]
        public Int64 EmpresaId { get; set; }
        [Required]
        [MaxLength(30)]
        public string Titulo { get; set; }
    }
}
