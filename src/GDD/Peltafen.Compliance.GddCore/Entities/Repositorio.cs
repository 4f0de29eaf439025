/*
 * A named repository owned by a company within a tenant. Formulario and RepositorioColumna rows
 * reference it by key.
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
    /// The description acts as the name and must be unique per company and tenant, including
    /// soft-deleted rows.
    /// </summary>
    [Table("GddRepositorios")]
    [Index(nameof(Descripcion), nameof(EmpresaId), nameof(TenantId), IsUnique = true, Name = "UX_GddRepositorios_1")]
    public class Repositorio : FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        [Required]
        public Int64 EmpresaId { get; set; }
        [Required]
        [MaxLength(50)]
        public string Descripcion { get; set; }
    }
}
