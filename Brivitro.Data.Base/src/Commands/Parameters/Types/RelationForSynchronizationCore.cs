/*
 * Root of the relation types, holding nullable primary-key and foreign-key table ids on top of
 * custom fields.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class RelationForSynchronizationCore : BaseWithCustomFields
    {
        public RelationForSynchronizationCore() : base()
        { }

        /// <summary>
        /// Copies only the two table ids; the parameterless base constructor still runs implicitly.
        /// </summary>
        public RelationForSynchronizationCore(RelationForSynchronizationCore other)
        {
            PkTableId = other.PkTableId;
            FkTableId = other.FkTableId;
        }

        public int? PkTableId { get; set; }
        public int? FkTableId { get; set; }        
    }
}
