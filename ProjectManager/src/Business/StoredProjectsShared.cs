/*
 * Keeps the shared list of projects, created on first access, and builds the order in which they
 * are listed. Pinned names come from the application settings: matching projects go first in
 * settings order and get IsPinned set. Every other project has IsPinned cleared and is sorted by
 * the chosen field and direction, and an optional count limits the result.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProjectManager.Business
{
    public static class StoredProjectsShared
    {
        private static List<Project> _uniqueInstance;

        #region Properties

        /// <summary>
        /// Never returns null: the list is created empty on first access and the same list is
        /// returned afterwards.
        /// </summary>
        public static List<Project> StoredProjects
        {
            get
            {
                if (_uniqueInstance == null)
                    _uniqueInstance = new List<Project>();
                return _uniqueInstance;
            }
        }

        #endregion

        #region Methods

        internal static IEnumerable<Project> SortAndOrderProjects(OrderBy orderBy, SortingOrder sortingOrder, int? take = null)
        {
            // 1. Fetch pinned projects from settings
            var pinnedNames = ApplicationSettings.GetPinnedProjects();
            var pinnedProjects = new List<Project>();

            if (pinnedNames != null && pinnedNames.Count > 0)
            {
                foreach (var pinnedName in pinnedNames)
                {
                    // Names match case-insensitively and the first stored project with that name
                    // wins; names with no stored project are skipped, and a project named twice in
                    // settings is added once.
                    var match = StoredProjects.FirstOrDefault(p => string.Equals(p.Name, pinnedName, StringComparison.OrdinalIgnoreCase));
                    if (match != null && !pinnedProjects.Contains(match))
                    {
                        match.IsPinned = true;
                        pinnedProjects.Add(match);
                    }
                }
            }

            // 2. Fetch remaining projects
            var otherProjects = StoredProjects.Where(p => !pinnedProjects.Contains(p)).ToList();
            // Resetting IsPinned here clears the flag on projects that were pinned on an earlier
            // call but no longer are.
            foreach (var project in otherProjects)
            {
                project.IsPinned = false;
            }

            // 3. Apply sorting only to the remaining list
            IEnumerable<Project> sortedOtherProjects;
            if (sortingOrder == SortingOrder.Ascending)
            {
                if (orderBy == OrderBy.Name)
                {
                    sortedOtherProjects = otherProjects.OrderBy(ob => ob.Name);
                }
                else if (orderBy == OrderBy.Comment)
                {
                    sortedOtherProjects = otherProjects.OrderBy(ob => ob.Comment);
                }
                else if (orderBy == OrderBy.LastUpdate)
                {
                    // Ascending by LastUpdate puts the newest project first; the Descending branch
                    // reverses this.
                    sortedOtherProjects = otherProjects.OrderByDescending(ob => ob.LastUpdate);
                }
                else
                {
                    sortedOtherProjects = otherProjects.OrderBy(ob => ob.ServerSerial);
                }
            }
            else
            {
                if (orderBy == OrderBy.Name)
                {
                    sortedOtherProjects = otherProjects.OrderByDescending(ob => ob.Name);
                }
                else if (orderBy == OrderBy.Comment)
                {
                    sortedOtherProjects = otherProjects.OrderByDescending(ob => ob.Comment);
                }
                else if (orderBy == OrderBy.LastUpdate)
                {
                    sortedOtherProjects = otherProjects.OrderBy(ob => ob.LastUpdate);
                }
                else
                {
                    sortedOtherProjects = otherProjects.OrderByDescending(ob => ob.ServerSerial);
                }
            }

            // 4. Concatenate pinned first then sorted others
            var finalOrderedList = pinnedProjects.Concat(sortedOtherProjects);

            // 5. Apply 'take' limit if requested
            if (take.HasValue && take.Value > 0)
            {
                // Pinned projects count toward the limit: with take 3 and two pinned projects, the
                // result is both pinned ones and the first sorted other. A null or non-positive
                // take returns everything.
                return finalOrderedList.Take(take.Value);
            }

            return finalOrderedList;
        }

        #endregion
    }
}
