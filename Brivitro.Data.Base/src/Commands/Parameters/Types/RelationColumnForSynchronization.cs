/*
 * Describes one column pair of a relation by relation name, key column names, optional ordinal
 * position and column paths, and adds a copy constructor that chains to the base copy.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class RelationColumnForSynchronization : RelationForSynchronizationBase
    {
        public RelationColumnForSynchronization() : base()
        { }

        /// <summary>
        /// After the base copy it takes the three names and the ordinal position; PkColumnPath and
        /// FkColumnPath keep their default null.
        /// </summary>
        public RelationColumnForSynchronization(RelationColumnForSynchronization other) : base(other)
        {
            RelationName = other.RelationName;
            PkColumnName = other.PkColumnName;
            FkColumnName = other.FkColumnName;
            OrdinalPosition = other.OrdinalPosition;
        }

        public string RelationName { get; set; }
        public string PkColumnName { get; set; }
        public string FkColumnName { get; set; }
        public int? OrdinalPosition { get; set; }
        public string PkColumnPath { get; set; }
        public string FkColumnPath { get; set; }
    }
}
