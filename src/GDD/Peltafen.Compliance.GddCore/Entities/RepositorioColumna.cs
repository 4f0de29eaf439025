/*
 * Defines one column of a Repositorio: its data type and size, key position, default, required
 * flag, optional link to a TipoDescripcion list, and fixed-value or calculated settings with their
 * formulas. It is tenant-scoped and soft-deletable through ABP.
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
    /// Title is unique within a repository only; tenant and company are not part of this index.
    /// </summary>
    [Table("GddRepositoriosColumnas")]
    [Index(nameof(Titulo), nameof(RepositorioId), IsUnique = true, Name = "UX_GddRepositoriosColumnas_1")]
    public class RepositorioColumna: FullAuditedEntity, IMustHaveTenant
    {
        [Required]
        public int TenantId { get; set; }
        [ForeignKey(nameof(RepositorioId))]
        public Repositorio Repositorio { get; set; }
        [Required]
        public int RepositorioId { get; set; }
        [Required]
        [Column(TypeName = "nvarchar(24)")]
        public DataType TipoDato { get; set; }
        /// <summary>
        /// All nullable; which of them apply depends on TipoDato.
        /// </summary>
        public int? LongitudCaracter { get; set; }
        public int? Precision { get; set; }
        public int? Escala { get; set; }
        /// <summary>
        /// Null when the column is not part of the key.
        /// </summary>
        public int? PosicionPK { get; set; }
        [MaxLength(30)]
        public string ValorPredeterminado { get; set; }
        public bool Requerida { get; set; }
        [Column(TypeName = "nvarchar(24)")]
        public DataKind TipoInformacion { get; set; }
        /// <summary>
        /// Optional link; null when the column is not tied to a description list.
        /// </summary>
        [ForeignKey(nameof(TipoDescripcionId))]
        public TipoDescripcion TipoDescripcion { get; set; }
        public int? TipoDescripcionId { get; set; }
        /// <summary>
        /// Only the flag and the value are stored here; the entity itself does not check that they
        /// agree.
        /// </summary>
        public bool FuerzaDato { get; set; }
        [MaxLength(100)]
        public string DatoForzado { get; set; }
        /// <summary>
        /// Same pairing as above: the flag and its formula are kept separately, with no check
        /// between them.
        /// </summary>
        public bool Calculada { get; set; }
        public string FormulaCalculo { get; set; }
        public string FormulaValidacion { get; set; }
        [Required]
        [MaxLength(30)]
        public string Titulo { get; set; }
        [MaxLength(100)]
        public string Descripcion { get; set; }
    }
}
