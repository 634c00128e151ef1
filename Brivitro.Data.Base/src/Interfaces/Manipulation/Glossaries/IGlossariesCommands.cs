/*
 * Declares commands that update glossary terms, optionally together with linked domains and areas,
 * and insert a data link only when it does not already exist.
 */
using System.Data.Common;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Glossaries
{
    public interface IGlossariesCommands
    {
        void UpdateTerm(TermObject termObject, DbTransaction transaction = null);
        /// <summary>
        /// Takes both the TermObject model and a Term parameter object.
        /// </summary>
        void UpdateTermWithLinkedDomainAndAreas(TermObject termObject, Brivitro.Data.Base.Commands.Parameters.Types.Term term, DbTransaction transaction = null);
        bool InsertDataLinkIfNotExist(IGlossaryMappingInsertable item, DbTransaction transaction = null);
    }
}
