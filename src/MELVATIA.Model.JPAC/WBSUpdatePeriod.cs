/*
 * Update period entity with audit fields and its owning WBS, which is the inverse of
 * WBS.WBSUpdatePeriods.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.WBSUpdatePeriod)]
    public class WBSUpdatePeriod : WBSUpdatePeriodBase
    {
        public AuditFields AuditFields { get; set; }

        [ForeignKey("WBSId")]
        public virtual WBS WBS { get; set; }
    }
}
