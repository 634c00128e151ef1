using Brivitro.Shared.Enums;

namespace Brivitro.App.Forms.Tools.Tooltips
{
    /// <summary>
    /// Tooltips of the grid columns that every kind of documented element has, worded for the
    /// kind shown (e.g. "column").
    /// </summary>
    public static class CommonTooltips
    {
        public static string GetTitle(SharedObjectTypeEnum.ObjectType objectType)
        {
            return $"Business friendly name of the {GetName(objectType)}, shown next to its name in the documentation.";
        }

        public static string GetDescription(SharedObjectTypeEnum.ObjectType objectType)
        {
            return $"Description of the {GetName(objectType)} written in Brivitro.";
        }

        public static string GetAIDescription(SharedObjectTypeEnum.ObjectType objectType)
        {
            return $"Description of the {GetName(objectType)} suggested by AI. Review it before using it as the description.";
        }

        public static string GetSourceDescription(SharedObjectTypeEnum.ObjectType objectType)
        {
            return $"Read-only description of the {GetName(objectType)} imported from the source.";
        }

        private static string GetName(SharedObjectTypeEnum.ObjectType objectType)
        {
            return SharedObjectTypeEnum.TypeToStringForSingle(objectType)?.ToLowerInvariant() ?? "object";
        }
    }
}
