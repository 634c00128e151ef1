/*
 * Contract for glossary mapping data links: insert one link, save batches in three extended item
 * shapes, and change the object type recorded for a mapped object.
 */
using System.Collections.Generic;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.App.Glossaries;

public interface IGlossaryMappingService
{
    bool InsertDataLink(IGlossaryMappingInsertable item);
    /// <summary>
    /// These overloads differ only in element type, so a call resolves by the collection's static
    /// type.
    /// </summary>
    void ProcessSavingDataLinks(IEnumerable<DataLinkObjectExtended> items);
    void ProcessSavingDataLinks(IEnumerable<ObjectWithDataLinkExtended> items);
    void ProcessSavingDataLinks(IEnumerable<TermObjectWithLinkExtended> items);
    void UpdateGlossaryMappingObjectType(int objectId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType newObjectType);
}
