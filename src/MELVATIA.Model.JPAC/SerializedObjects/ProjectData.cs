/*
 * Project-level settings object holding a list of per-weekday update-cycle flags and a grace
 * period. It has value-style equality: ProjectData.Equals delegates list comparison to
 * UpdateCyclesEqual, which pairs entries by DayOfWeek and compares them with
 * UpdateCycleData.Equals. CreateNew builds the default instance with one unchecked entry per enum
 * day and a grace period of 6.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MELVATIA.Common.Helpers;

namespace MELVATIA.Model.JPAC.SerializedObjects
{
    public class ProjectData
    {
        [Display(Name = "Update Cycle")]
        public List<UpdateCycleData> UpdateCycle { get; set; }
        [Display(Name = "Grace Period")]

        public int? GracePeriod { get; set; }

        /// <summary>
        /// Two instances are equal when their update-cycle lists match under UpdateCyclesEqual and
        /// their GracePeriod values match, including both being null.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null) { return false; }
            ProjectData casted = obj as ProjectData;
            if (casted != null)
            {
                if (!UpdateCyclesEqual(casted.UpdateCycle))
                    return false;

                return GracePeriod == casted.GracePeriod;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two null lists are equal and a null list never equals a non-null one. Otherwise the
        /// counts must match, then entries are paired on DayOfWeek and each pair must agree on
        /// Value. For example, Monday true against Monday false returns false.
        /// </summary>
        public bool UpdateCyclesEqual(List<UpdateCycleData> list)
        {
            if (this.UpdateCycle == null && list == null) return true;
            if (this.UpdateCycle == null && list != null) return false;
            if (this.UpdateCycle != null && list == null) return false;
            if(this.UpdateCycle.Count != list.Count) return false;
            foreach(var item in this.UpdateCycle.Join(list, ccd => ccd.DayOfWeek, ccl => ccl.DayOfWeek, (ccd, ccl) => new { ccd, ccl }))
                if (!item.ccd.Equals(item.ccl)) return false;

            return true;
        }

        public static ProjectData CreateNew()
        {
            // Each generated entry's Value keeps the bool default of false; sorting by DayOfWeek
            // fixes the list order regardless of GetList's output order.
            var newDefUpdateCycles = EnumExtensions.GetList<DayOfWeek>(DayOfWeek.Sunday).Select(s => new UpdateCycleData() { DayOfWeek = s }).OrderBy(o => o.DayOfWeek).ToList();
            return new ProjectData() { GracePeriod = 6, UpdateCycle = newDefUpdateCycles };
        }
    }

    
    public class UpdateCycleData
    {
        public DayOfWeek DayOfWeek { get; set; }
        public bool Value { get; set; }

        /// <summary>
        /// Equal only when both the weekday and the flag match.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null) { return false; }
            UpdateCycleData casted = obj as UpdateCycleData;
            if (casted != null)
                return DayOfWeek == casted.DayOfWeek && Value == casted.Value;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
