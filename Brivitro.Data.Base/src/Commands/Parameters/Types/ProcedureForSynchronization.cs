/*
 * Carries one procedure-like object read during synchronization. It holds the object's place in a
 * database, its description variants, and its definition text with checksum and parser settings.
 * It also holds DBMS timestamps and references to a linked source and a parent object. The class
 * only holds data; custom-field handling comes from BaseWithCustomFieldsForSynchronization.
 */
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ProcedureForSynchronization : BaseWithCustomFieldsForSynchronization
    {
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Schema { get; set; }
        public string ObjectType { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSource { get; set; }
        public string Definition { get; set; }
        public string DefinitionChecksum { get; set; }
        public string DefinitionParserVersion { get; set; }
        public string DefinitionParserSqlDialect { get; set; }
        public string FunctionType { get; set; }
        public string Subtype { get; set; }
        public string Language { get; set; }
        public DateTime? DbmsCreationDate { get; set; }
        public DateTime? DbmsModificationDate { get; set; }
        public string Status { get; set; }
        public string ExternalId { get; set; }
        public int? LinkedSourceId { get; set; }
        /// <summary>
        /// The parent object is identified only by plain strings (external id, schema, name and
        /// type), not by a database id.
        /// </summary>
        public string ParentObjectExternalId { get; set; }
        public string ParentObjectSchema { get; set; }
        public string ParentObjectName { get; set; }
        public string ParentObjectType { get; set; }

        public ProcedureForSynchronization() : base()
        { }
    }
}
