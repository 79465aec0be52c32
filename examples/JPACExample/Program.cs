/*
 * Runs a three-step SQLite demo, each step in its own context so later reads come from the file.
 * The first step rebuilds the database and saves a project with one WBS, two tasks and a WBS
 * change for task 1. The second reloads that change and merges a new change list into its JSON
 * Data with AssignFrom. The third reads everything back and prints it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELVATIA.Model.JPAC;
using MELVATIA.Model.JPAC.Enums;
using MELVATIA.Model.JPAC.SerializedObjects;
using Microsoft.EntityFrameworkCore;

namespace JPACExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "jpac.db";
            WBSTask first = new WBSTask { WBSTaskNumber = 1, BLHB = 120.5m, CostCodeLookupId = 100 };
            WBSTask second = new WBSTask { WBSTaskNumber = 2, BLHB = 80m, CostCodeLookupId = 200 };

            using (var db = new JPACContext(path))
            {
                // Deleting first makes every run start from an empty file with the current schema.
                db.Database.EnsureDeleted();
                db.Database.EnsureCreated();
                WBS wbs = new WBS
                {
                    Data = new WBSData { CostCodeLookupIds = new List<Wrapper<int>> { new Wrapper<int> { Value = 100 }, new Wrapper<int> { Value = 200 } } },
                    WBSTasks = new List<WBSTask> { first, second }
                };
                // Adding the project also adds the WBS and tasks reached through its lists, so one
                // SaveChanges writes them all.
                db.Projects.Add(new Project { ProjectId = 1, UseJPAC = true, Data = ProjectData.CreateNew(), WBSs = new List<WBS> { wbs } });
                Console.WriteLine($"Saved the project, its WBS and tasks: {db.SaveChanges()} rows written");

                // Setting this list on the tracked WBS inserts the change as a new row at the next
                // SaveChanges.
                wbs.WBSChanges = new List<WBSChange>
                {
                    new WBSChange
                    {
                        Name = "More hours for task 1",
                        ImplementationDate = new DateTime(2026, 12, 1),
                        Data = new WBSChangeData { Changes = { Change(first, WBSDataChangeTypeEnum.BLHBDelta, 10m) } }
                    }
                };
                Console.WriteLine($"Saved the WBS change: {db.SaveChanges()} rows written");
            }

            using (var db = new JPACContext(path))
            {
                WBSChange change = db.WBSChanges.Single();
                Console.WriteLine("Changes before the merge: " + Describe(change.Data));
                // AssignFrom edits the loaded Data object in place, and the context's JSON
                // comparer sees the changed text, so SaveChanges updates the row. Afterwards task
                // 1 has delta 15 and task 2 has an Activate entry.
                change.Data.AssignFrom(new WBSChangeData
                {
                    Changes = { Change(first, WBSDataChangeTypeEnum.BLHBDelta, 15m), Change(second, WBSDataChangeTypeEnum.Activate, null) }
                });
                Console.WriteLine($"Saved the merged change: {db.SaveChanges()} rows written");
            }

            using (var db = new JPACContext(path))
            {
                // Without Include and ThenInclude the WBSs and WBSTasks lists are not loaded.
                Project project = db.Projects.Include(p => p.WBSs).ThenInclude(w => w.WBSTasks).Single();
                Console.WriteLine("Update cycle: " + string.Join(", ", project.Data.UpdateCycle.Select(d => $"{d.DayOfWeek} {(d.Value ? "on" : "off")}")));
                Console.WriteLine($"Grace period: {project.Data.GracePeriod}");
                foreach (WBSTask task in project.WBSs.Single().WBSTasks.OrderBy(t => t.WBSTaskNumber))
                    Console.WriteLine($"Task {task.WBSTaskNumber}: BLHB {task.BLHB}");
                Console.WriteLine("Changes after the merge: " + Describe(db.WBSChanges.Single().Data));
            }
        }

        /// <summary>
        /// The change points To the given task and leaves From unset; Activate is true only for an
        /// Activate change.
        /// </summary>
        private static WBSTaskChangeData Change(WBSTask task, WBSDataChangeTypeEnum type, decimal? delta)
        {
            return new WBSTaskChangeData
            {
                ChangeType = type,
                BLHBDelta = delta,
                Activate = type == WBSDataChangeTypeEnum.Activate,
                To = new WBSTaskChangesBase { WBSTaskId = task.WBSTaskId, WBSTaskNumber = task.WBSTaskNumber, WBSId = task.WBSId }
            };
        }

        private static string Describe(WBSChangeData data)
        {
            return string.Join("; ", data.Changes.Select(c => $"task {c.WBSTaskNumber} {c.ChangeType} (BLHB delta {c.BLHBDelta}, activate {c.Activate})"));
        }
    }
}
