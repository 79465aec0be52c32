/*
 * Note entity with audit fields, attached to a WBSTask through WBSTaskId.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.WBSTaskNote)]
    public class WBSTaskNote : WBSTaskNoteBase
    {
        public AuditFields AuditFields { get; set; }
        [ForeignKey("WBSTaskId")]
        public virtual WBSTask WBSTask { get; set; }
    }
}
