/*
 * Checks two parameter types. ObjectWithLinkedDomainsAreas splits one list of link changes into
 * added and removed domain and area ids, and CustomFieldsData reaches its numbered fields through
 * a name that ends in the field's position.
 */
using System.Linq;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.Data.Base.Tests
{
    public class ParameterTypesTests
    {
        /// <summary>
        /// A minimal link: only the id, the object type and the two flags are read by the split.
        /// </summary>
        private class Link : IDomainsAreasLinkSelectable
        {
            public int Id { get; set; }
            public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
            public bool IsForAdding { get; set; }
            public bool IsForRemoving { get; set; }
        }

        [Fact]
        public void Updated_links_are_split_into_added_and_removed_domains_and_areas()
        {
            ObjectWithLinkedDomainsAreas item = new ObjectWithLinkedDomainsAreas
            {
                UpdatedLinkedDomainsAndAreas = new[]
                {
                    new Link { Id = 1, ObjectType = SharedObjectTypeEnum.ObjectType.Domain, IsForAdding = true },
                    new Link { Id = 2, ObjectType = SharedObjectTypeEnum.ObjectType.Domain, IsForRemoving = true },
                    new Link { Id = 3, ObjectType = SharedObjectTypeEnum.ObjectType.Area, IsForAdding = true },
                    new Link { Id = 4, ObjectType = SharedObjectTypeEnum.ObjectType.Area, IsForRemoving = true }
                }
            };

            // Each link lands in exactly one list, chosen by its object type and by which flag is
            // set.
            Assert.Equal(new[] { 1 }, item.AddedDomainsIds);
            Assert.Equal(new[] { 2 }, item.RemovedDomainsIds);
            Assert.Equal(new[] { 3 }, item.AddedAreasIds);
            Assert.Equal(new[] { 4 }, item.RemovedAreasIds);
            // With no updated links the lists are null, not empty.
            Assert.Null(new ObjectWithLinkedDomainsAreas().AddedAreasIds);
        }

        [Fact]
        public void Custom_field_is_addressed_by_its_one_based_position_in_the_name()
        {
            CustomFieldsData data = new CustomFieldsData();
            data.Initialize();

            // The number after "field" names the position, so field12 is Field12; the last
            // argument marks the field active.
            data.SetField("field12", "gold", true);
            data.SetField("field3", "silver", false);

            Assert.Equal("gold", data.GetFieldByOrdinalPosition(12));
            Assert.Equal("gold", data.Field12);
            // field3 was set with false, so only position 12 is reported active.
            Assert.Equal(new[] { 12 }, data.GetActiveFieldsOrdinalPositions().ToArray());
        }
    }
}
