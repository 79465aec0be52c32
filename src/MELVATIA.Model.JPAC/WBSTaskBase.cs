/*
 * Task columns in three layers. WBSTaskRoot holds the new BLHB value. WBSTaskChangesBase adds
 * identity, hierarchy, labor code and change links, and is the snapshot type that
 * WBSTaskChangeData stores as From and To. WBSTaskBase adds versions data for the stored task.
 */
using MELVATIA.Common.Helpers;
using MELVATIA.Model.JPAC.SerializedObjects;

using Microsoft.EntityFrameworkCore;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace MELVATIA.Model.JPAC
{
    public class WBSTaskRoot
    {
        /// <summary>
        /// Validation allows 0 to 99999; EF Core stores the value with 18 total digits, 6 of them
        /// after the decimal point.
        /// </summary>
        [Range(0, 99999)]
        [Display(Name = "New BLHB")]
        [Precision(18, 6)]
        public decimal? BLHB { get; set; }
    }

    public class WBSTaskChangesBase : WBSTaskRoot
    {
        public int WBSTaskId { get; set; }
        public int WBSId { get; set; }
        public bool IsBucket { get; set; }

        [Display(Name = "Reference ID", ShortName = "Ref. ID")]
        public int WBSTaskNumber { get; set; }
        /// <summary>
        /// Nullable, so a task may have no parent.
        /// </summary>
        public int? WBSParentTaskId { get; set; }

        [Display(Name = "BLHB")]
        [Precision(18, 6)]
        public decimal? InitialBLHB { get; set; }

        [Display(Name = "Labor Code")]
        public int CostCodeLookupId { get; set; }
        /// <summary>
        /// Filled by the WBS changes that create and inactivate the task; each can be null.
        /// </summary>
        public int? CreatingWBSChangeId { get; set; }
        public int? InactivatingWBSChangeId { get; set; }
        public WBSTaskNamesData NamesData { get; set; }
    }

    public class WBSTaskBase : WBSTaskChangesBase
    { 
        public WBSTaskVersionsData? VersionsData { get; set; }
    }
}
