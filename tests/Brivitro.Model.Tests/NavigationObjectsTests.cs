/*
 * Checks navigation and menu objects: NodeData equality as Union sees it, the fields the glossary
 * factory sets, MatchesSearch on menu entries, and Reload taking values from another entry.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.Model.Tests
{
    public class NavigationObjectsTests
    {
        [Fact]
        public void Union_of_linked_domains_and_areas_keeps_a_domain_and_an_area_with_the_same_id()
        {
            var domains = new List<NodeData> { NodeData.Factory.GetDomainNodeData(5, null) };
            var areas = new List<NodeData>
            {
                new NodeData { Id = 5, Type = SharedObjectTypeEnum.ObjectType.Area },
                new NodeData { Id = 5, Type = SharedObjectTypeEnum.ObjectType.Area }
            };

            // Union drops duplicates by NodeData equality: the two identical areas become one,
            // while the domain with the same id stays, so equality must take Type into account.
            var tokens = domains.Union(areas).ToList();

            Assert.Equal(2, tokens.Count);
            Assert.Contains(tokens, x => x.Type == SharedObjectTypeEnum.ObjectType.Domain);
            Assert.Contains(tokens, x => x.Type == SharedObjectTypeEnum.ObjectType.Area);
        }

        [Fact]
        public void A_term_node_is_in_its_glossary_and_hangs_under_its_parent_term()
        {
            // The second and third arguments become ContainerId and ParentObjectId, 3 and 7 here,
            // as asserted below.
            NodeData term = NodeData.Factory.GetGlossaryEntryNodeData(12, 3, 7, "Business term");

            Assert.Equal(SharedObjectTypeEnum.ObjectType.Term, term.Type);
            Assert.Equal(3, term.ContainerId);
            Assert.Equal(7, term.ParentObjectId);
            // The glossary a term sits in must not count as a linkable container.
            Assert.False(term.IsInLinkableContainer);
        }

        [Fact]
        public void Search_matches_the_shown_name_ignoring_case_and_never_a_blank_phrase()
        {
            var table = new ObjectForMenuObject { Schema = "dbo", Name = "Customers", ObjectType = "TABLE" };
            var term = new TermForMenuObject { Title = "Customer lifetime value", Name = "clv" };

            // For a table the shown name is schema and name joined by a dot, so DBO.cust matches
            // dbo.Customers without regard to case.
            Assert.True(table.MatchesSearch("DBO.cust"));
            Assert.False(table.MatchesSearch("orders"));
            // A phrase of only spaces matches nothing.
            Assert.False(table.MatchesSearch("  "));
            Assert.True(term.MatchesSearch("lifetime"));
            // For a term only Title is searched: its Name clv gives no match.
            Assert.False(term.MatchesSearch("clv"));
        }

        [Fact]
        public void Reload_takes_over_the_new_values_but_ignores_another_kind_of_object()
        {
            var cached = new DocumentationForMenuObject { DatabaseId = 4, Title = "Old" };

            cached.Reload(new DocumentationForMenuObject { DatabaseId = 4, Title = "New" });
            // An ObjectForMenuObject is another kind of entry, so this Reload leaves Title at New.
            cached.Reload(new ObjectForMenuObject { Title = "Other" });

            Assert.Equal("New", cached.Title);
            // Id is expected to follow DatabaseId for a documentation entry, 4 here.
            Assert.Equal(4, cached.Id);
        }
    }
}
