/*
 * Project entity: ProjectBase columns plus audit fields and the project's WBS collection, tagged
 * with the project change-tracker and audit-log attributes.
 */
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.OwnedTypes;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.Project)]
    public class Project : ProjectBase
    {
        /// <summary>
        /// Owned-type audit data carried alongside the project's own columns.
        /// </summary>
        public AuditFields AuditFields { get; set; }

        public virtual ICollection<WBS> WBSs { get; set; }

        
        public Project() : base() { }
    }
}
