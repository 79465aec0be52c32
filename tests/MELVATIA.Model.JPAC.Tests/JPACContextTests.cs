/*
 * Round-trips the whole JPAC model through a throwaway SQLite file. One context saves a project
 * graph plus notes, IECR, tracker and log rows, and a second context reads it back and checks both
 * values and links. It then shows that the JSON comparer turns an AssignFrom with equal content
 * into no write and a real edit into one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JPACExample;
using MELVATIA.Model.JPAC.SerializedObjects;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static MELVATIA.Model.JPAC.Enums.WBSDataChangeTypeEnum;
using static MELVATIA.Model.JPAC.Tests.ModelTests;

namespace MELVATIA.Model.JPAC.Tests
{
    public class JPACContextTests
    {
        [Fact]
        public void TheModelSavesLoadsAndSavesOnlyRealEdits()
        {
            // A fresh GUID-named file in the temp folder keeps runs apart; it is deleted at the
            // end.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (var db = new JPACContext(path))
            {
                db.Database.EnsureCreated();
                // The six-place value checks that BLHB reads back exact.
                WBSTask task = new WBSTask { WBSTaskNumber = 1, BLHB = 12.345678m };
                WBSChange change = new WBSChange { Name = "More hours", Data = Data(Change(1, BLHBDelta, 5m)) };
                Project project = new Project
                {
                    ProjectId = 7,
                    Data = ProjectData.CreateNew(),
                    WBSs = new List<WBS>
                    {
                        new WBS
                        {
                            Data = new WBSData { CostCodeLookupIds = new List<Wrapper<int>> { new Wrapper<int> { Value = 100 } } },
                            WBSTasks = new List<WBSTask> { task },
                            WBSChanges = new List<WBSChange> { change },
                            WBSUpdatePeriods = new List<WBSUpdatePeriod> { new WBSUpdatePeriod() }
                        }
                    }
                };
                // These rows are not reachable from the project's lists, so they are added
                // alongside it; their navigations tie them into the graph.
                db.AddRange(project, new WBSTaskNote { WBSTask = task, Note = "checked" }, new ProjectIECR { Project = project, WBSChange = change, IECR = 50m },
                    new EntityChangeTracker { Project = project }, new APILog(), new SystemLog());
                db.SaveChanges();
            }

            using (var db = new JPACContext(path))
            {
                // Each ThenInclude hangs off the WBSs include before it, so the path is restated
                // once per child list.
                Project project = db.Projects.Include(p => p.WBSs).ThenInclude(w => w.WBSTasks)
                    .Include(p => p.WBSs).ThenInclude(w => w.WBSChanges)
                    .Include(p => p.WBSs).ThenInclude(w => w.WBSUpdatePeriods).Single();
                WBS wbs = Assert.Single(project.WBSs);
                WBSTask task = Assert.Single(wbs.WBSTasks);
                WBSChange change = Assert.Single(wbs.WBSChanges);
                Assert.Single(wbs.WBSUpdatePeriods);
                Assert.Equal(12.345678m, task.BLHB);
                Assert.True(ProjectData.CreateNew().Equals(project.Data));
                Assert.Equal(100, Assert.Single(wbs.Data.CostCodeLookupIds).Value);
                Assert.True(Data(Change(1, BLHBDelta, 5m)).Equals(change.Data));
                Assert.Same(task, db.WBSTaskNotes.Single().WBSTask);
                ProjectIECR iecr = db.ProjectIECRs.Single();
                // The tuple compares the loaded references, so both must be the instances already
                // tracked in this context.
                Assert.Equal((project, change), (iecr.Project, iecr.WBSChange));
                Assert.Same(project, db.EntityChangeTrackers.Single().Project);
                Assert.Single(db.APILogs);
                Assert.Single(db.SystemLogs);

                // Same content gives the same JSON text, so the comparer sees no change and
                // nothing is written.
                change.Data.AssignFrom(Data(Change(1, BLHBDelta, 5m)));
                Assert.Equal(0, db.SaveChanges());
                // Going from delta 5 to 6 changes the JSON, so exactly one row is updated.
                change.Data.AssignFrom(Data(Change(1, BLHBDelta, 6m)));
                Assert.Equal(1, db.SaveChanges());
            }
            File.Delete(path);
        }
    }
}
