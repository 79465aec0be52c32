/*
 * Memberless JSON payload classes; System.Text.Json writes each as an empty object.
 */
namespace MELVATIA.Model.JPAC.SerializedObjects
{
    public class WBSUpdatePeriodPercentCompleteData
    {
    }

    public class WBSUpdatePeriodAccountingHoursData
    {
    }

    public class WBSUpdatePeriodSummaryData
    {
    }
}
