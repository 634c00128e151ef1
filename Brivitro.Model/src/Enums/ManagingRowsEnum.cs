/*
 * Wraps the row handling enum in a static class with no other members. Many members are near
 * synonyms, such as Add, Insert and Create, or NoChange and NoChanges, yet each is a distinct
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Enums
{
    /// <summary>
    /// How an import treats a row it manages (adds, updates, deletes or leaves alone).
    /// </summary>
    public static class ManagingRowsEnum
    {
        /// <summary>
        /// Values run by position from Add at 0 to Updated at 40. The default is therefore Add, not
        /// Unknown (37) or Nothing (29).
        /// </summary>
        public enum ManagingRows
        {
            Add,
            Added,
            AddingNew,
            ChangedManagingRow,
            Create,
            Delete,
            Deleted,
            DeletedManagingRow,
            DENormalization,
            Dependency,
            DoNotChange,
            DontManage,
            EditedManagingRow,
            ExcludedOldObjectFlow_It_Was_Imported_Again_,
            Existing,
            Exists,
            Expanded,
            Ignored,
            Import,
            Insert,
            Inserted,
            InsertedByUser,
            Modified,
            Modify,
            New,
            NoChange,
            NoChanges,
            NoEdit,
            Normal,
            Nothing,
            RecreatedNative,
            Restored,
            Self,
            Skip,
            ToBeInserted,
            ToBeUpdated,
            Unchanged,
            Unknown,
            Untouched,
            /// <summary>
            /// UPDATE and Updated are separate members. Enum.Parse turns "update" into UPDATE only
            /// with ignoreCase; without it, the call throws ArgumentException.
            /// </summary>
            UPDATE,
            Updated
        }
    }
}
