/*
 * Describes a linked source with its SQL dialect, connection details and default schema, and
 * inherits domain and area link tracking from ObjectWithLinkedDomainsAreas.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class LinkedSource : ObjectWithLinkedDomainsAreas
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        /// <summary>
        /// Computed from the LINKED enum value and read-only, hiding the settable ObjectType of the
        /// base class.
        /// </summary>
        public string ObjectType { get { return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LINKED); } }
        public int? SourceDatabaseId { get; set; }
        public string SqlDialect { get; set; }
        public string ConnectionDetails { get; set; }
        public string DefaultSchema { get; set; }

        public LinkedSource()
        {
        }
    }
}
