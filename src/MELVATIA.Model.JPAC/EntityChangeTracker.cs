/*
 * Change-tracker entity that ties each inherited tracker record to a Project through the ProjectId
 * foreign key named below.
 */
using MELVATIA.Common;
using MELVATIA.Model.JPAC;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    public class EntityChangeTracker : EntityChangeTrackerBase
    {
        /// <summary>
        /// EF binds this navigation through the ProjectId property, which must come from
        /// EntityChangeTrackerBase because it is not declared here.
        /// </summary>
        [ForeignKey("ProjectId")]
        public virtual Project Project { get; set; }

        public EntityChangeTracker() : base() { }
    }
}
