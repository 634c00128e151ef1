using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Questions the import asks about an object's kind and synchronization state.
    /// </summary>
    public static class SynchronizationStateExtensions
    {
        /// <summary>
        /// States of objects that take no part in an import: ignored, skipped, or deleted (or about
        /// to be).
        /// </summary>
        public static bool StateToIgnoreDuringImport(this SynchronizeStateEnum.SynchronizeState state)
        {
            switch (state)
            {
                case SynchronizeStateEnum.SynchronizeState.Ignore:
                case SynchronizeStateEnum.SynchronizeState.Skip:
                case SynchronizeStateEnum.SynchronizeState.Skipped:
                case SynchronizeStateEnum.SynchronizeState.Deleted:
                case SynchronizeStateEnum.SynchronizeState.Removed:
                case SynchronizeStateEnum.SynchronizeState.ToDelete:
                case SynchronizeStateEnum.SynchronizeState.SynchronizeDelete:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Whether the SQL parser reads the definitions of objects of this kind; no kind is never
        /// parsed.
        /// </summary>
        public static bool IsObjectParsable(this SharedObjectTypeEnum.ObjectType? objectType)
        {
            return objectType.HasValue && ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(objectType.Value)?.IsParsable == true;
        }
    }
}
