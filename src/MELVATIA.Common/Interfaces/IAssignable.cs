/*
 * Copies a source's state into an existing object in place.
 */
using System.Collections.Generic;

namespace MELVATIA.Common.Interfaces
{
    public interface IAssignable<T>
    {
        List<object> AssignFrom(T source);
    }
}
