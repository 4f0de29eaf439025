/*
 * Names a workflow process for a company within a tenant. WorkflowPaso rows reference it by key.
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
    /// One process name per company and tenant; soft-deleted rows are included in the check.
    /// </summary>
    [Table("GddWorkflows")]
    [Index(nameof(Proceso), nameof(EmpresaId), nameof(TenantId), IsUnique = true, Name = "UX_GddWorkflows_1")]
    public class Workflow : FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        [Required]
        public Int64 EmpresaId { get; set; }
        [Required]
        [MaxLength(50)]
        public string Proceso { get; set; }
    }
}
