using System;

namespace Brivitro.Model.Data.Dependencies
{
    /// <summary>
    /// The object at the other end of a dependency, with the documentation it is stored in, as the
    /// dependency readers return it.
    /// </summary>
    public class DependencyObjectBase
    {
        public int? DependencyId { get; set; }

        /// <summary>
        /// Id of the documented object; null when the object is not documented.
        /// </summary>
        public int? ObjectId { get; set; }

        public int? DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseTitle { get; set; }
        public bool? DatabaseHasMultipleSchemas { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }

        public string Server { get; set; }
        public string Database { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// Who made the dependency (UserTypeEnum code): imported from the database or added by a user.
        /// </summary>
        public string Source { get; set; }
        public string DependencyType { get; set; }
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
    }
}
