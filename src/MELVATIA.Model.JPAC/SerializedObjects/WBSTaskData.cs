/*
 * Memberless classes; System.Text.Json writes each as an empty object.
 */
namespace MELVATIA.Model.JPAC.SerializedObjects
{
    public class WBSTaskNamesData
    {
    }

    public class WBSTaskVersionsData
    {
    }
}
