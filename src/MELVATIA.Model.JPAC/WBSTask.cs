/*
 * WBS task entity with audit fields, its WBS, and two separate links to WBSChange: the change that
 * created the task and the change that inactivated it.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using MELVATIA.Model.JPAC.SerializedObjects;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.WBSTask)]
    public class WBSTask : WBSTaskBase
    {
        public AuditFields AuditFields { get; set; }
        [ForeignKey("WBSId")]
        public virtual WBS WBS { get; set; }
        /// <summary>
        /// Both change navigations are bound through nullable ids, so either may be absent.
        /// </summary>
        [ForeignKey("CreatingWBSChangeId")]
        public virtual WBSChange CreatingWBSChange { get; set; }
        [ForeignKey("InactivatingWBSChangeId")]
        public virtual WBSChange InactivatingWBSChange { get; set; }
    }
}
