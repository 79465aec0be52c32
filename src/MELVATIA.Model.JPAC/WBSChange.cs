/*
 * WBS change entity: WBSChangeBase columns plus audit fields and the owning WBS, which is the
 * inverse of WBS.WBSChanges.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using MELVATIA.Model.JPAC.SerializedObjects;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;

namespace MELVATIA.Model.JPAC
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.WBSChange)]
    public class WBSChange : WBSChangeBase
    {
        public AuditFields AuditFields { get; set; }

        [ForeignKey("WBSId")]
        public virtual WBS WBS { get; set; }
    }
}
