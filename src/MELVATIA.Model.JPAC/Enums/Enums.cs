/*
 * Task change kinds; a Split change filters on its From task.
 */
namespace MELVATIA.Model.JPAC.Enums
{
    public enum WBSDataChangeTypeEnum
    {
        Activate,
        BLHBDelta,
        Split
    }

    public enum WBSStatusEnum
    {
    }
}
