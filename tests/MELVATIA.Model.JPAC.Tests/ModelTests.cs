/*
 * Checks the JPAC model without a database: ProjectData defaults, structural Equals, how
 * AssignFrom merges, which task a change reports, what the JSON leaves out, validation limits, and
 * whether the audit attributes line up with the log enum. The static helpers build change data in
 * a compact form and are shared with JPACContextTests through a static import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.Helpers;
using MELVATIA.Model.JPAC;
using MELVATIA.Model.JPAC.SerializedObjects;
using Xunit;
using static MELVATIA.Model.JPAC.Enums.WBSDataChangeTypeEnum;

namespace MELVATIA.Model.JPAC.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Numbers are id + 100, so an assertion can tell id from number: Task(2) has id 2 and
        /// number 102.
        /// </summary>
        public static WBSTaskChangesBase Task(int id)
        {
            return new WBSTaskChangesBase { WBSTaskId = id, WBSTaskNumber = id + 100 };
        }

        public static WBSChangeData Data(params WBSTaskChangeData[] changes)
        {
            return new WBSChangeData { Changes = changes.ToList() };
        }

        /// <summary>
        /// Change leaves From unset, so its task fields come from To.
        /// </summary>
        public static WBSTaskChangeData Change(int taskId, Enums.WBSDataChangeTypeEnum type, decimal? delta = null, bool activate = false)
        {
            return new WBSTaskChangeData { ChangeType = type, BLHBDelta = delta, Activate = activate, To = Task(taskId) };
        }

        public static WBSData Codes(params int[] ids)
        {
            return new WBSData { CostCodeLookupIds = ids.Select(i => new Wrapper<int> { Value = i }).ToList() };
        }

        [Fact]
        public void NewProjectHasSevenDaysOffAndAGracePeriodOfSix()
        {
            ProjectData data = ProjectData.CreateNew();

            // Days run Sunday to Saturday, DayOfWeek 0 to 6, all off.
            Assert.Equal(Enumerable.Range(0, 7).Select(d => (DayOfWeek)d), data.UpdateCycle.Select(d => d.DayOfWeek));
            Assert.All(data.UpdateCycle, d => Assert.False(d.Value));
            Assert.Equal(6, data.GracePeriod);
        }

        [Fact]
        public void EqualsTellsAnEdit()
        {
            Assert.True(ProjectData.CreateNew().Equals(ProjectData.CreateNew()));
            ProjectData day = ProjectData.CreateNew();
            // One flipped day or a changed grace period is enough to make Equals false.
            day.UpdateCycle[3].Value = true;
            Assert.False(ProjectData.CreateNew().Equals(day));
            ProjectData grace = ProjectData.CreateNew();
            grace.GracePeriod = 7;
            Assert.False(ProjectData.CreateNew().Equals(grace));

            // Change lists compare item by item: a different delta, a missing activate flag or a
            // dropped entry each break equality.
            WBSChangeData stored = Data(Change(1, BLHBDelta, 5m), Change(2, Activate, activate: true));
            Assert.True(stored.Equals(Data(Change(1, BLHBDelta, 5m), Change(2, Activate, activate: true))));
            Assert.False(stored.Equals(Data(Change(1, BLHBDelta, 6m), Change(2, Activate, activate: true))));
            Assert.False(stored.Equals(Data(Change(1, BLHBDelta, 5m), Change(2, Activate))));
            Assert.False(stored.Equals(Data(Change(1, BLHBDelta, 5m))));

            // Code lists compare without regard to order, but duplicates count: {1,1} differs from
            // {1,2}.
            Assert.True(Codes(1, 2).Equals(Codes(2, 1)));
            Assert.False(Codes(1, 2).Equals(Codes(1, 3)));
            Assert.False(Codes(1, 1).Equals(Codes(1, 2)));
        }

        [Fact]
        public void AssignFromMergesAnEdit()
        {
            // The merged list ends up as the incoming one: task 1 takes delta 8, task 2 is
            // dropped, and task 3's Split is added.
            WBSChangeData stored = Data(Change(1, BLHBDelta, 5m), Change(2, Activate, activate: true));
            stored.AssignFrom(Data(Change(1, BLHBDelta, 8m), Change(3, Split)));
            Assert.Equal(new (int, Enums.WBSDataChangeTypeEnum, decimal?)[] { (1, BLHBDelta, 8m), (3, Split, null) },
                stored.Changes.Select(c => (c.WBSTaskId, c.ChangeType, c.BLHBDelta)));

            WBSTaskChangeData split = new WBSTaskChangeData { ChangeType = Split, BLHBDelta = 2m, From = Task(4), To = Task(5) };
            // A null Changes list is accepted, and the merge copies each entry rather than keeping
            // the source object.
            WBSChangeData copy = new WBSChangeData { Changes = null };
            copy.AssignFrom(Data(split));
            WBSTaskChangeData copied = Assert.Single(copy.Changes);
            Assert.NotSame(split, copied);
            Assert.True(Data(split).Equals(copy));
            Assert.Equal((4, 5), (copied.From.WBSTaskId, copied.To.WBSTaskId));

            // Value 2 moves from index 1 to 0 but keeps its Wrapper instance; value 1 is dropped
            // and 3 is added.
            WBSData wbs = Codes(1, 2);
            Wrapper<int> kept = wbs.CostCodeLookupIds[1];
            wbs.AssignFrom(Codes(2, 3));
            Assert.Equal(new[] { 2, 3 }, wbs.CostCodeLookupIds.Select(c => c.Value));
            Assert.Same(kept, wbs.CostCodeLookupIds[0]);
        }

        [Fact]
        public void ATaskChangeShowsFromForASplitAndToOtherwise()
        {
            // For a Split, FilterTask is From; for other kinds it is To.
            WBSTaskChangeData change = new WBSTaskChangeData { ChangeType = Split, From = Task(1), To = Task(2) };
            Assert.Same(change.From, change.FilterTask);
            change.ChangeType = BLHBDelta;
            Assert.Same(change.To, change.FilterTask);

            // WBSTaskId and WBSTaskNumber follow From whenever it is set, whatever the kind, then
            // To, then 0 when both are null.
            Assert.Equal((1, 101), (change.WBSTaskId, change.WBSTaskNumber));
            change.From = null;
            Assert.Equal((2, 102), (change.WBSTaskId, change.WBSTaskNumber));
            change.To = null;
            Assert.Equal((0, 0), (change.WBSTaskId, change.WBSTaskNumber));
        }

        [Fact]
        public void JsonLeavesOutTheDerivedMembersAndReadsBackEqual()
        {
            // The derived WBSTaskNumber, WBSTaskId and FilterTask are not written, and reading
            // back still gives equal data.
            WBSChangeData data = Data(Change(1, BLHBDelta, 5m), Change(2, Activate, activate: true));
            string json = TextJsonSerializer.SerializeJson(data);

            JsonElement written = JsonDocument.Parse(json).RootElement.GetProperty("Changes")[0];
            Assert.False(written.TryGetProperty("WBSTaskNumber", out _));
            Assert.False(written.TryGetProperty("WBSTaskId", out _));
            Assert.False(written.TryGetProperty("FilterTask", out _));
            Assert.True(data.Equals(TextJsonSerializer.DeserializeJson<WBSChangeData>(json)));
        }

        /// <summary>
        /// Passing true checks every validation attribute, not only Required ones.
        /// </summary>
        private static List<ValidationResult> Validate(object entity)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateObject(entity, new ValidationContext(entity), results, true);
            return results;
        }

        [Fact]
        public void ValidationRejectsInputOutOfBounds()
        {
            // Each value breaks one limit (201 characters, IECR 1000, BLHB 100000), and each gives
            // exactly one error naming its member or message.
            ValidationResult name = Assert.Single(Validate(new WBSChange { Name = new string('x', 201) }));
            Assert.Equal("WBS Change Description must be < 200 characters.", name.ErrorMessage);
            Assert.Equal("IECR", Assert.Single(Validate(new ProjectIECR { IECR = 1000 })).MemberNames.Single());
            Assert.Equal("BLHB", Assert.Single(Validate(new WBSTask { BLHB = 100000 })).MemberNames.Single());
        }

        [Fact]
        public void EachAuditedEntityNamesItsOwnLogAndTheProjectTracker()
        {
            // Audited types are found by AuditLogAttribute; there must be exactly one per
            // LogTypeEnum name, each naming itself, and all must name the Project tracker.
            List<Type> audited = typeof(Project).Assembly.GetTypes().Where(t => t.GetCustomAttribute<AuditLogAttribute>() != null).ToList();

            Assert.Equal(Enum.GetNames<LogTypeEnum>().Order(), audited.Select(t => t.Name).Order());
            Assert.All(audited, t => Assert.Equal(t.Name, t.GetCustomAttribute<AuditLogAttribute>().LogType.ToString()));
            Assert.All(audited, t => Assert.Equal(EntityChangeTrackerObjectTypeEnum.Project, t.GetCustomAttribute<EntityChangeTrackerAttribute>().ObjectType));
        }
    }
}
