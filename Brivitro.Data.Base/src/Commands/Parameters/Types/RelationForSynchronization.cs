/*
 * Describes a whole relation by name, description, update and delete rules and two cardinality
 * types, layered on the shared relation endpoint data.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class RelationForSynchronization : RelationForSynchronizationBase
    {
        public RelationForSynchronization() : base()
        { }

        /// <summary>
        /// After the base copy it takes the name, description and both rules; the two cardinality
        /// types keep their default null.
        /// </summary>
        public RelationForSynchronization(RelationForSynchronization other) : base(other)
        {
            Name = other.Name;
            Description = other.Description;
            UpdateRule = other.UpdateRule;
            DeleteRule = other.DeleteRule;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
        public string PKCardinalityType { get; set; }
        public string FKCardinalityType { get; set; }
    }
}
