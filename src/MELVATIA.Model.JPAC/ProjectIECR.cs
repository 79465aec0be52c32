/*
 * Project IECR records, built in three layers. ProjectIECRBase holds the rate, date and
 * estimated-total columns with their validation ranges. ProjectIECRMiddle adds a nullable
 * timestamp. ProjectIECR adds audit fields and navigations to the owning Project and to an
 * optional WBSChange.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    public class ProjectIECRBase
    {
        [Key]
        public int ProjectIECRId { get; set; }
        public int ProjectId { get; set; }

        /// <summary>
        /// Range validation limits IECR to values from 0 to 999.
        /// </summary>
        [Display(Name = "Initial Estimated Composite Rate")]
        [Range(0, 999)]
        public decimal IECR { get; set; }
        /// <summary>
        /// Nullable, so a record can have no override value at all.
        /// </summary>
        public decimal? IECROverride { get; set; }

        [Display(Name = "IECR Implementation Date")]
        public DateTime? IECRDate { get; set; }

        [Display(Name = "Total Estimated Labor Cost")]
        [Range(0, 999999999)]
        public decimal TotalEstimatedLaborCost { get; set; }

        [Display(Name = "Total Estimated Labor Hours")]
        [Range(0, 999999999)]
        public decimal TotalEstimatedLaborHours { get; set; }

        /// <summary>
        /// Nullable key, so an IECR record need not belong to a WBS change; it backs the WBSChange
        /// navigation.
        /// </summary>
        public int? WBSChangeId { get; set; }
    }

    public class ProjectIECRMiddle : ProjectIECRBase
    {
        public DateTimeOffset? IsIECROverridden { get; set; }
    }

    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.ProjectIECR)]
    public class ProjectIECR : ProjectIECRMiddle
    {
        public AuditFields AuditFields { get; set; }

        [ForeignKey("ProjectId")]
        public virtual Project Project { get; set; }

        /// <summary>
        /// Bound through WBSChangeId; when that id is null, this navigation has nothing to load.
        /// </summary>
        [ForeignKey("WBSChangeId")]
        public virtual WBSChange WBSChange { get; set; }
    }
}
