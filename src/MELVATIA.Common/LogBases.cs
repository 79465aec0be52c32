/*
 * Key-only base classes for the log and tracker entities; the tracker base also holds the
 * ProjectId it belongs to.
 */
using System.ComponentModel.DataAnnotations;

namespace MELVATIA.Common
{
    public class APILogBase
    {
        [Key]
        public int APILogId { get; set; }
    }

    public class SystemLogBase
    {
        [Key]
        public int SystemLogId { get; set; }
    }

    public class EntityChangeTrackerBase
    {
        [Key]
        public int EntityChangeTrackerId { get; set; }
        public int ProjectId { get; set; }
    }
}
