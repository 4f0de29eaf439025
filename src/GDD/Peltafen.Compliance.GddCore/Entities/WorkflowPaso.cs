/*
 * One step of a Workflow, handled by an ABP organization unit, with an optional due-day count and
 * previous step. Steps are tenant-scoped and soft-deletable.
 */
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Organizations;

namespace Peltafen.Compliance.GddModule.Entities
{
    /// <summary>
    /// No unique index, so duplicate step names within a workflow are allowed.
    /// </summary>
    [Table("GddWorkflowsPasos")]
    public class WorkflowPaso : FullAuditedEntity, IMustHaveTenant
    {
        public int TenantId { get; set; }
        [Required]
        public int WorkflowId { get; set; }
        [Required]
        [MaxLength(50)]
        public string Paso { get; set; }
        /// <summary>
        /// Plain nullable int with no foreign key mapped; null marks a step with no predecessor.
        /// </summary>
        public int? PasoAnteriorId { get; set; }
        /// <summary>
        /// Int64 to match the long key of ABP's OrganizationUnit.
        /// </summary>
        [Required]
        public Int64 OUTratamientoId { get; set; }
        public int? DiasVencimiento { get; set; }
        public bool Posponer { get; set; }
        public string Procedimiento { get; set; }
        [ForeignKey(nameof(WorkflowId))]
        public Workflow Workflow { get; set; }
        [ForeignKey(nameof(OUTratamientoId))]
        public OrganizationUnit OUTratamiento { get; set; }
    }
}
