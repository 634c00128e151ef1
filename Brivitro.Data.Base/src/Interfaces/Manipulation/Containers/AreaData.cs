/*
 * Container data for an area, adding a parent area and a domain to the inherited title and status.
 */
namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers;

public class AreaData : BaseContainterData, IContainerWithParent
{
        public int? ParentAreaId { get; set; }

        public int DomainId { get; set; }

        /// <summary>
        /// Uses the parent area id when set and otherwise the domain id, so it is never null. For
        /// example, ParentAreaId null and DomainId 4 gives 4.
        /// </summary>
        public int? ClosestParentId => ParentAreaId ?? DomainId;


        public Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass? ClosestParentClass { get; set; }
   }
