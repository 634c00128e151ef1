/*
 * Base class for paged results. LoadNextPages calls the subclass's LoadNodes once, and only when
 * paging is possible, then marks the page info as exhausted.
 */
using Brivitro.TableauConnector.Models;
using System;

namespace Brivitro.TableauConnector.QueryResults
{
    public abstract class PagedQueryResult
    {
        protected abstract void LoadNodes(TableauConnection tableauConnection, string parentId, int first, Version tableauVersion = null);
        public PageInfo PageInfo { get; set; }

        public void LoadNextPages(TableauConnection tableauConnection, string parentId, int first, Version tableauVersion = null)
        {
            if (!CanLoadNextPages(parentId)) return;

            LoadNodes(tableauConnection, parentId, first, tableauVersion);

            // Clearing both values makes CanLoadNextPages return false afterwards, so a second
            // call on the same object loads nothing.
            PageInfo.HasNextPage = false;
            PageInfo.EndCursor = String.Empty;
        }

        /// <summary>
        /// Returns false when page info is missing, there is no next page, the cursor is empty, or
        /// the parent id is empty.
        /// </summary>
        private bool CanLoadNextPages(string parentId)
        {
            return PageInfo != null
                && PageInfo.HasNextPage
                && !String.IsNullOrEmpty(PageInfo.EndCursor)
                && !string.IsNullOrEmpty(parentId);
        }
    }
}
