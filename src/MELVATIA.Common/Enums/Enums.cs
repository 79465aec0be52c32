/*
 * Object and log kinds named by the audit attributes; ModelTests expects LogTypeEnum names to
 * match audited class names.
 */
namespace MELVATIA.Common.Enums
{
    public enum EntityChangeTrackerObjectTypeEnum
    {
        Project
    }

    public enum LogTypeEnum
    {
        Project,
        ProjectIECR,
        WBS,
        WBSChange,
        WBSTask,
        WBSTaskNote,
        WBSUpdatePeriod
    }

    public enum ProjectStatusTypeEnum
    {
    }
}
