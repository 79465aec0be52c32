/*
 * Marked [Owned], so EF Core stores it inside its owner's row, not as an entity.
 */
using Microsoft.EntityFrameworkCore;

namespace MELVATIA.Common.OwnedTypes
{
    [Owned]
    public class AuditFields
    {
    }
}
