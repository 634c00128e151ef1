/*
 * Checks the ProjectTo mapping from a glossary term entity to a menu entry, run on an in-memory
 * list so the projection expression is built without a database.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Xunit;

namespace Brivitro.Mapper.Tests
{
    public class TermMenuProjectionTests
    {
        [Fact]
        public void GlossaryTermIsProjectedToAMenuEntryOfTypeTerm()
        {
            var configuration = new MapperConfiguration(config => config.AddProfile<MapperProfile>());
            var terms = new List<GlossaryTerms>
            {
                new GlossaryTerms
                {
                    // Each id and title differs from the others, so each assertion can only pass
                    // when the intended source property is used.
                    TermId = 3, TypeId = 2, DatabaseId = 9, WorkflowStatusId = 4, Title = "Customer",
                    Type = new GlossaryTermTypes { Title = "Business term", IconId = 11 },
                    Database = new Databases { Title = "Glossary", Type = "GLOSSARY" }
                }
            };

            // The same projection the term repository runs against the repository database.
            TermForMenuObject menuEntry = terms.AsQueryable().ProjectTo<TermForMenuObject>(configuration).Single();

            Assert.Equal(3, menuEntry.Id);
            // ObjectType is not read from the entity; the projection must set the constant TERM.
            Assert.Equal("TERM", menuEntry.ObjectType);
            Assert.Equal("Business term", menuEntry.TypeTitle);
            // TypeTitle and TypeIconId come from the nested Type, DatabaseTitle from the nested
            // Database.
            Assert.Equal(11, menuEntry.TypeIconId);
            Assert.Equal("Glossary", menuEntry.DatabaseTitle);
            Assert.Equal(4, menuEntry.WorkflowStatusId);
        }
    }
}
