/*
 * Core project columns shared by the Project entity, with display names for the JPAC® fields and a
 * serialized-object settings payload in Data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MELVATIA.Common;
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Model.JPAC.SerializedObjects;

namespace MELVATIA.Model.JPAC
{
    public class ProjectBase
    {
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not assign ProjectId, so every
        /// insert must supply it.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ProjectId { get; set; }
        public int CompanyId { get; set; }
        public int SubsidiaryId { get; set; }
        public int DivisionId { get; set; }

        public ProjectStatusTypeEnum ProjectStatusTypeId { get; set; }

        [Display(Name = "Use JPAC®?")]
        public bool UseJPAC { get; set; }

        [Display(Name = "First JPAC® Update Date")]
        [DataType(DataType.Date)]
        public DateTime? FirstUpdateDate { get; set; }

        /// <summary>
        /// Holds the update-cycle and grace-period settings; ProjectData.CreateNew builds its
        /// defaults.
        /// </summary>
        public ProjectData Data { get; set; }
    }
}
