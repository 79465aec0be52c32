/*
 * Columns for one WBS change: its key, owning WBS, optional change-order id, description, dates,
 * and the WBSChangeData payload listing the individual task changes.
 */
using MELVATIA.Common.Helpers;
using MELVATIA.Common.Interfaces;
using MELVATIA.Model.JPAC.SerializedObjects;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace MELVATIA.Model.JPAC
{
    public class WBSChangeBase
    {
        [Key]
        public int WBSChangeId { get; set; }
        public int WBSId { get; set; }

        [Display(Name = "Change Order")]
        public int? ChangeOrderId { get; set; }

        /// <summary>
        /// Validation rejects names longer than 200 characters; {0} becomes the display name and
        /// {1} the limit.
        /// </summary>
        [Display(Name = "WBS Change Description")]
        [StringLength(200, ErrorMessage = "{0} must be < {1} characters.")]
        public string Name { get; set; }

        [Display(Name = "Implementation Date")]
        [DataType(DataType.Date)]
        public DateTime ImplementationDate { get; set; }

        /// <summary>
        /// Optional date, unlike the required ImplementationDate.
        /// </summary>
        [Display(Name = "Add To Project")]
        [DataType(DataType.Date)]
        public DateTime? AddToProject { get; set; }
        public WBSChangeData Data { get; set; }
    }
}
