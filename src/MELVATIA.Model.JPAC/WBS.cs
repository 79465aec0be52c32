/*
 * WBS entity with audit fields, a link to its Project, and collections of its changes, tasks and
 * update periods.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.WBS)]
    public class WBS : WBSBase
    {
        public AuditFields AuditFields { get; set; }

        [ForeignKey("ProjectId")]
        public virtual Project Project { get; set; }

        /// <summary>
        /// InverseProperty pairs each collection with the WBS navigation on WBSChange, WBSTask and
        /// WBSUpdatePeriod, which each use WBSId as the key.
        /// </summary>
        [InverseProperty("WBS")]
        public virtual ICollection<WBSChange> WBSChanges { get; set; }
        [InverseProperty("WBS")]
        public virtual ICollection<WBSTask> WBSTasks { get; set; }
        [InverseProperty("WBS")]
        public virtual ICollection<WBSUpdatePeriod> WBSUpdatePeriods { get; set; }
    }

}
