using System;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// The kinds of objects a workflow is assigned to (workflows_category_types.category_type):
    /// the objects that carry a workflow status.
    /// </summary>
    public static class WorkflowCategoryTypeEnum
    {
        public enum WorkflowCategoryType
        {
            Domain,
            Area,
            GlossaryTerm,
            Lookup
        }

        /// <summary>
        /// Reads a stored category type; the text is the member's name, in any letter case.
        /// </summary>
        /// <exception cref="ArgumentException">The text names no category type.</exception>
        public static WorkflowCategoryType StringToType(string categoryType)
        {
            if (Enum.TryParse(categoryType, true, out WorkflowCategoryType type) && Enum.IsDefined(type))
            {
                return type;
            }
            throw new ArgumentException($"Unknown workflow category type '{categoryType}'.", nameof(categoryType));
        }
    }
}
