using System;
using MELVATIA.Common.Enums;

namespace MELVATIA.Common.Attributes
{
    /// <summary>
    /// Names the change tracker that a data layer's audit code records an entity's changes under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityChangeTrackerAttribute : Attribute
    {
        /// <summary>
        /// One per class, since AttributeUsage leaves AllowMultiple off.
        /// </summary>
        public EntityChangeTrackerObjectTypeEnum ObjectType { get; }

        public EntityChangeTrackerAttribute(EntityChangeTrackerObjectTypeEnum objectType)
        {
            ObjectType = objectType;
        }
    }

    /// <summary>
    /// Names the log that a data layer's audit code writes an entity's changes to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AuditLogAttribute : Attribute
    {
        /// <summary>
        /// ModelTests requires the LogType name to equal the audited class's name.
        /// </summary>
        public LogTypeEnum LogType { get; }

        public AuditLogAttribute(LogTypeEnum logType)
        {
            LogType = logType;
        }
    }
}
