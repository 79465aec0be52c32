/*
 * Describes the task changes that make up one WBS change. WBSChangeData holds a list of
 * WBSTaskChangeData entries, each keyed by the pair (WBSTaskId, ChangeType). AssignFrom merges an
 * incoming instance into this one in place, keyed on that pair, so that existing entry objects are
 * kept. Equals compares two lists by the same key. The task id and number on each entry are not
 * stored; they are read from its From or To snapshot.
 */
using MELVATIA.Common.Helpers;
using MELVATIA.Common.Interfaces;
using MELVATIA.Model.JPAC.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection.Emit;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace MELVATIA.Model.JPAC.SerializedObjects
{
    public class WBSChangeData : IAssignable<WBSChangeData>
    {
        public List<WBSTaskChangeData> Changes { get; set; } = new List<WBSTaskChangeData>();

        /// <summary>
        /// Brings this list into line with source in three ordered steps: drop entries whose key is
        /// missing from source, copy BLHBDelta and Activate onto matching entries, then append
        /// source entries with new keys. For example, keys (5, Split) and (7, Split) merged with
        /// source keys (7, Split) and (9, Split) leave (7, Split) updated and (9, Split) appended.
        /// Returns null.
        /// </summary>
        public List<object> AssignFrom(WBSChangeData source)
        {
            if(Changes == null)
            {
                // When this list is null, the whole list is rebuilt by passing source.Changes
                // through SerializeJson and then DeserializeJson.
                Changes = TextJsonSerializer.DeserializeJson<List<WBSTaskChangeData>>(TextJsonSerializer.SerializeJson(source.Changes));
                return null;
            }

            // Walks backwards so that removing an entry does not shift the indices still to be
            // visited.
            for (int i = this.Changes.Count - 1; i >= 0; i--)
            {
                if (!source.Changes.Any(a => this.Changes[i].ChangeType == a.ChangeType && this.Changes[i].WBSTaskId == a.WBSTaskId))
                {
                    this.Changes.Remove(this.Changes[i]);
                }
            }

            // ToList materializes the joined pairs before any entry is modified. Entries that
            // match keep their other state, such as From, To, SplitTasks and IsSaved.
            foreach (var item in this.Changes.Join(source.Changes, old => new { old.WBSTaskId, old.ChangeType }, incomming => new { incomming.WBSTaskId, incomming.ChangeType }, (old, incomming) => new { old, incomming }).ToList())
            {
                if(item.old.BLHBDelta != item.incomming.BLHBDelta)
                {
                    item.old.BLHBDelta = item.incomming.BLHBDelta;
                }

                if (item.old.Activate != item.incomming.Activate)
                    item.old.Activate = item.incomming.Activate;
            }

            // Keys are captured after removals and updates, so only entries with truly new keys
            // are appended; the source instances themselves are added.
            var oldKeys = Changes.Select(sel => (sel.WBSTaskId, sel.ChangeType)).ToList();
            foreach (var item in source.Changes.Where(w => !oldKeys.Contains((w.WBSTaskId, w.ChangeType))))
                Changes.Add(item);

            return null;
        }

        /// <summary>
        /// Two null lists are equal. Otherwise the counts must match and every entry must find a
        /// key partner; beyond the key, only Activate, WBSTaskNumber and BLHBDelta are compared.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null) { return false; }
            WBSChangeData casted = obj as WBSChangeData;
            if (casted != null)
            {
                if(Changes == null && casted.Changes == null)
                    return true;

                if (Changes?.Count != casted.Changes?.Count)
                    return false;

                var join = (this.Changes.Join(casted.Changes,
                                old => new { old.WBSTaskId, old.ChangeType },
                                incomming => new { incomming.WBSTaskId, incomming.ChangeType },
                                (old, incomming) => new { old, incomming })).ToList();

                // A smaller join means some keys did not match. For example, keys {A, B} against
                // {A, C} join once, and 1 is not 2, so the result is false.
                if (join.Count != this.Changes.Count)
                    return false;

                return !join.Any(a => a.old.Activate != a.incomming.Activate || a.old.WBSTaskNumber != a.incomming.WBSTaskNumber || a.old.BLHBDelta != a.incomming.BLHBDelta);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class WBSTaskChangeData
    {
        /// <summary>
        /// Derived from From when it is present, otherwise from To, otherwise 0. JsonIgnore keeps
        /// it out of the serialized form.
        /// </summary>
        [Display(Name = "Reference ID", ShortName = "Ref. ID")]
        [JsonIgnore]
        public int WBSTaskNumber { get { return From != null ? From.WBSTaskNumber : To != null ? To.WBSTaskNumber : 0; } }

        [JsonIgnore]
        public int WBSTaskId { get { return From != null ? From.WBSTaskId : To != null ? To.WBSTaskId : 0; } }

        [Display(Name = "Type of Change")]
        public WBSDataChangeTypeEnum ChangeType { get; set; }

        [Display(Name = "BLHB Delta")]
        public decimal? BLHBDelta { get; set; }

        public bool Activate { get; set; }

        /// <summary>
        /// Split changes filter on the task before the change (From); every other change type
        /// filters on To.
        /// </summary>
        [JsonIgnore]
        public WBSTaskChangesBase FilterTask {  get { return ChangeType == WBSDataChangeTypeEnum.Split ? From : To; } }

        public WBSTaskChangesBase From { get; set; }

        public WBSTaskChangesBase To { get; set; }

        public List<WBSTaskDataInfo> SplitTasks { get; set; }

        public bool IsSaved { get; set; }
    }

    public class WBSTaskDataInfo
    {
        [Display(Name = "Reference ID")]
        public int WBSTaskNumber { get; set; }
        public int WBSTaskId { get; set; }
    }
}
