/*
 * Declares glossary queries over terms, term relationships, term links and data links. Most
 * members are generic over a model base class with a new() constraint. A caller therefore picks
 * the concrete row type to fill, and the implementation can create each row with new T().
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Select.Glossaries
{
    public interface IGlossariesCommands
    {
        List<TermDocObject> GetTermsDoc(int databaseId, string[] availableTermTypes, string[] excludedTypes, bool withOther, DbTransaction transaction = null);
        List<T> GetTermRelationships<T>(int? termId, DbTransaction transaction = null) where T : TermRelationshipObject, new();
        List<TermRelationshipTypeObject> GetTermRelationshipTypes(DbTransaction transaction = null);
        List<T> GetTermsAndTermRelationships<T>(int? termId, int? termIdFilter, DbTransaction transaction = null) where T : TermObjectWithRelationshipExtended, new();
        List<T> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType, DbTransaction transaction = null) where T : TermObjectWithLink, new();
        /// <summary>
        /// Overload of the method above that differs only by the added CancellationToken and the
        /// Task result, so callers choose the overload by passing a token.
        /// </summary>
        Task<List<T>> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType, CancellationToken cancellationToken, DbTransaction transaction = null) where T : TermObjectWithLink, new();
        List<T> GetDataLinks<T>(int? termId, int? objectId, string objectType, DbTransaction transaction = null) where T : DataLinkObject, new();
        /// <summary>
        /// Returns a Task yet also hands back the command through an out parameter. C# requires the
        /// out value to be assigned before the method returns, so the caller has that
        /// ICommandExtended before awaiting. Because C# forbids out parameters on async methods, an
        /// implementation cannot be marked async.
        /// </summary>
        Task<List<T>> GetObjectsWithDataLinks<T>(int? termId, string word, bool mappedOnly, IEnumerable<int> documentationsIds, IEnumerable<SharedObjectTypeEnum.ObjectType> typesList, int? maxResultsCount, bool getColumnsAndParameters, out Commands.Executing.ICommandExtended command, DbTransaction transaction = null) where T : ObjectWithDataLink, new();
        List<T> GetLinkableObjects<T>(int? objectId, string objectType, string elementType, DbTransaction transaction = null) where T: LinkableObject, new();
    }
}
