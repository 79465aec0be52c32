/*
 * Update period columns in two layers. WBSUpdatePeriodRoot holds the key, WBS id, implementation
 * date, two status values and a flag marking whether the period is before the first update date.
 * WBSUpdatePeriodBase adds the serialized percent-complete, accounting-hours and summary data
 * objects.
 */
using System;
using System.ComponentModel.DataAnnotations;

using MELVATIA.Model.JPAC.Enums;
using MELVATIA.Model.JPAC.SerializedObjects;

namespace MELVATIA.Model.JPAC
{
    public class WBSUpdatePeriodRoot
    {
        [Key]
        public int WBSUpdatePeriodId { get; set; }
        public int WBSId { get; set; }

        [DataType(DataType.Date)]
        public DateTime ImplementationDate { get; set; }
        public WBSStatusEnum AccountingHoursStatus { get; set; }
        public WBSStatusEnum PercentCompleteStatus { get; set; }
        public bool PriorToFirstUpdateDate { get; set; }
    }

    public class WBSUpdatePeriodBase : WBSUpdatePeriodRoot
    {
        public WBSUpdatePeriodPercentCompleteData PercentCompleteData { get; set; }
        public WBSUpdatePeriodAccountingHoursData AccountingHoursData { get; set; }
        public WBSUpdatePeriodSummaryData SummaryData { get; set; }
    }
}
