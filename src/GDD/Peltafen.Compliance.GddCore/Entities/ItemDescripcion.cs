/*
 * A single entry (legend and optional abbreviation) within a TipoDescripcion list. Each item must
 * belong to one list, and ABP filters items by tenant.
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
    /// Uniqueness is per list and tenant, with no company column; soft-deleted items still block a
    /// reused legend.
    /// </summary>
    [Table("GddItemsDescripcion")]
    [Index(nameof(Leyenda), nameof(TipoDescripcionId), nameof(TenantId), IsUnique = true, Name = "UX_GddItemsDescripcion_1")]
    public class ItemDescripcion : FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        /// <summary>
        /// Required key: an item cannot exist without its list.
        /// </summary>
        [ForeignKey(nameof(TipoDescripcionId))]
        public TipoDescripcion TipoDescripcion { get; set; }
        [Required]
        public int TipoDescripcionId { get; set; }
        [Required]
        [MaxLength(100)]
        public string Leyenda { get; set; }
        [MaxLength(25)]
        public string Abreviatura { get; set; }
    }
}
