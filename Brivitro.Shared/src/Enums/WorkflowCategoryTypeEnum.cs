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
        /// The category whose workflow applies to an object: read from the object type (domain,
        /// area, term, lookup), or, for a container given only by its class, from the class; null when
        /// neither the type nor the class carries a workflow (a documentation has none).
        /// </summary>
        public static WorkflowCategoryType? GetTypeByObjectTypeOrClass(SharedObjectTypeEnum.ObjectType? objectType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Domain:
                    return WorkflowCategoryType.Domain;
                case SharedObjectTypeEnum.ObjectType.Area:
                    return WorkflowCategoryType.Area;
                case SharedObjectTypeEnum.ObjectType.Term:
                    return WorkflowCategoryType.GlossaryTerm;
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    return WorkflowCategoryType.Lookup;
            }

            switch (databaseClass)
            {
                case SharedDatabaseClassEnum.DatabaseClass.Domain:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessTermsDomain:
                    return WorkflowCategoryType.Domain;
                case SharedDatabaseClassEnum.DatabaseClass.Area:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessArea:
                case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                case SharedDatabaseClassEnum.DatabaseClass.DataDomainArea:
                    return WorkflowCategoryType.Area;
                case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessGlossary:
                    return WorkflowCategoryType.GlossaryTerm;
            }

            return null;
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
