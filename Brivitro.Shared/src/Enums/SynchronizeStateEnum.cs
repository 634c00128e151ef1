using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// State of an object during an import compared with the repository; stored as an upper-case code.
    /// </summary>
    public static class SynchronizeStateEnum
    {
        public enum SynchronizeState
        {
            Add,
            Added,
            Approve,
            ChangesOnly,
            Create,
            Delete,
            Deleted,
            ERROR,
            Failed,
            Hooked,
            Ignore,
            Imported,
            Inactive,
            Insert,
            Modified,
            NameChanged,
            New,
            NoChange,
            None,
            NotChanged,
            NotSynced,
            ObjectVersionConflict,
            ON_DEMAND,
            Refreshed,
            Reimport,
            Removed,
            RestorationNeeded,
            SelectedToUpdate,
            Skip,
            Skipped,
            Synchronized,
            SynchronizeDelete,
            ToAdd,
            ToDelete,
            ToRestore,
            TypeChanged,
            Unchanged,
            Undefined,
            Update,
            updated,
            UpToDate
        }

        public static string StateToString(SynchronizeState? state)
        {
            return state.HasValue ? EnumCodes.ToCode(state.Value) : null;
        }

        /// <summary>
        /// Reads a code or member name; an empty or unknown text is None.
        /// </summary>
        public static SynchronizeState StringToState(string state)
        {
            return EnumCodes.FromCode<SynchronizeState>(state) ?? SynchronizeState.None;
        }

        /// <summary>
        /// Reads the status column of the repository, where a missing status means the object is
        /// up to date (None); "D" is a short form of Deleted.
        /// </summary>
        public static SynchronizeState DBStringToState(string state)
        {
            if (string.Equals(state?.Trim(), "D", StringComparison.OrdinalIgnoreCase))
            {
                return SynchronizeState.Deleted;
            }
            return StringToState(state);
        }

        /// <summary>
        /// Part of an image key: the code in lower case ("deleted", "new").
        /// </summary>
        public static string StateToStringForImage(SynchronizeState state)
        {
            return EnumCodes.ToCode(state).ToLowerInvariant();
        }
    }
}
