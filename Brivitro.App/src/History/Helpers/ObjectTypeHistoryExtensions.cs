using Brivitro.Shared.Enums;

namespace Brivitro.App.History.Helpers
{
    /// <summary>
    /// What the history services ask of an object type.
    /// </summary>
    public static class ObjectTypeHistoryExtensions
    {
        /// <summary>
        /// Whether the type keeps no history (no repository table is named for it).
        /// </summary>
        public static bool TypeDoesNotSupportHistory(this SharedObjectTypeEnum.ObjectType? objectType)
        {
            return HistoryGeneralHelper.GetObjectTableInRepositoryByObjectType(objectType) == null;
        }

        public static bool IsReportLikeObject(this SharedObjectTypeEnum.ObjectType? objectType)
        {
            return SharedObjectTypeEnum.IsReportLikeObject(objectType);
        }
    }
}
