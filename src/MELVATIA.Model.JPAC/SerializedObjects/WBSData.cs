/*
 * Holds a WBS's list of cost-code lookup ids, each wrapped in Wrapper<int>, which gives
 * value-based equality. AssignFrom and Equals both depend on that equality, so wrappers holding
 * the same int are treated as the same id.
 */
using MELVATIA.Common.Helpers;
using MELVATIA.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELVATIA.Model.JPAC.SerializedObjects
{
    public class WBSData : IAssignable<WBSData>
    {
        /// <summary>
        /// The labor codes is just a list of the current task using the Labor Code lookup. This is
        /// so edits will always pull the Labor Codes of deleted tasks.
        /// </summary>
        public List<Wrapper<int>> CostCodeLookupIds { get; set; }

        /// <summary>
        /// Edits the list in place using set differences. For example, current {1, 2} merged with
        /// from {2, 3} gives delete {1} and add {3}, leaving {2, 3}. Wrappers that are kept stay
        /// the same instances. Returns null.
        /// </summary>
        public List<object> AssignFrom(WBSData from)
        {
            // Except uses Wrapper's Equals and GetHashCode and yields distinct values only.
            var delete = CostCodeLookupIds.Except(from.CostCodeLookupIds).ToList();
            var add = from.CostCodeLookupIds.Except(CostCodeLookupIds).ToList();

            foreach (var item in delete)
                CostCodeLookupIds.Remove(item);
            foreach (var item in add)
                CostCodeLookupIds.Add(item);

            return null;
        }
        /// <summary>
        /// Null-safe count check first, then an order-insensitive comparison: both lists are sorted
        /// by Value and compared element by element.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null) { return false; }
            WBSData casted = obj as WBSData;
            if (casted != null)
            {
                if (CostCodeLookupIds?.Count != casted.CostCodeLookupIds?.Count)
                    return false;

                if (CostCodeLookupIds != null && casted.CostCodeLookupIds != null)
                    if (!CostCodeLookupIds.OrderBy(p => p.Value).SequenceEqual(casted.CostCodeLookupIds.OrderBy(ip => ip.Value))) return false;

                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Gives a value a class identity with equality based on the wrapped value.
    /// </summary>
    public class Wrapper<T>
    {
        public T Value { get;  set; }

        public override bool Equals(object? obj)
        {
            Wrapper<T> casted = obj as Wrapper<T>;
            // The static object.Equals call treats two null Values as equal.
            return casted != null && Equals(Value, casted.Value);
        }

        public override int GetHashCode()
        {
            return Value?.GetHashCode() ?? 0;
        }
    }
}
