/*
 * Builds a summary-list row for a linked source from its data object and the documentations
 * available for menus. The constructor copies the source fields, resolves the source documentation
 * by database id and parses the SQL dialects and user type. It then builds two hyperlink nodes,
 * one for the linked source and one for its containing documentation. The object node is rebuilt
 * whenever SourceDatabase is assigned.
 */
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Classes.Synchronize.LinkedSources;

public class LinkedSourceSummaryRow : LinkedSourceRow, IId
{
    public SqlLanguage? SourceDatabaseSqlDialect { get; set; }
    public int ReferencingCount { get; set; }

    public LinkedSourceSummaryRow(LinkedSourceObjectWithoutDescription linkedSourceObject, List<DocumentationForMenuObject> documentations)
        : base(linkedSourceObject.Id)
    {
        DefaultSchema = linkedSourceObject.DefaultSchema;
        Name = linkedSourceObject.Name;
        CreatedBy = linkedSourceObject.CreatedBy;
        CreationDate = linkedSourceObject.CreationDate;
        DatabaseId = linkedSourceObject.DatabaseId;
        DatabaseTitle = linkedSourceObject.DatabaseTitle;
        DatabaseType = linkedSourceObject.DatabaseType;
        DatabaseClass = linkedSourceObject.DatabaseClass;
        LastModificationDate = linkedSourceObject.LastModificationDate;
        ModifiedBy = linkedSourceObject.ModifiedBy;
        SourceDatabaseTitle = linkedSourceObject.SourceDatabaseTitle;
        SourceDatabaseType = linkedSourceObject.SourceDatabaseType;
        SourceDatabaseClass = linkedSourceObject.SourceDatabaseClass;
        ReferencingCount = linkedSourceObject.ReferencingCount;

        // Goes through the SourceDatabase setter, which also sets SourceDatabaseId and a dialect
        // and builds the object node; with no match both SourceDatabase and SourceDatabaseId
        // become null. The list itself must not be null, while null entries are skipped by the ?.
        // check.
        SourceDatabase = documentations.FirstOrDefault(x => x?.DatabaseId == linkedSourceObject.SourceDatabaseId);
        SqlDialect = SqlDialectHelper.TryParseSqlDialect(linkedSourceObject.SqlDialect);
        // An unrecognised source falls back to the enum's default value instead of null.
        Source = UserTypeEnum.ObjectToType(linkedSourceObject.Source).GetValueOrDefault();
        // Set after the SourceDatabase assignment so the dialect from the linked-source object
        // overrides the one the setter took from the documentation.
        SourceDatabaseSqlDialect = SqlDialectHelper.TryParseSqlDialect(linkedSourceObject.SourceDatabaseSqlDialect);

        // Rebuilt here because the setter built the node before Source was assigned, so that node
        // carried Source's earlier value.
        SetObjectNode();
        var nodeData = NodeData.Factory.GetDocumentationNodeData(
            ContainerId,
            ContainerObjectType,
            SharedDatabaseTypeEnum.StringToType(DatabaseType),
            SharedDatabaseClassEnum.StringToType(DatabaseClass, true));
        DocumentationNode = new NodeForHyperLinkEdit(nodeData, DatabaseTitle);
    }

    /// <summary>
    /// Replaces ObjectNode with a new node each call, so linkable-container values set earlier
    /// through SetLinkableContainerData are dropped.
    /// </summary>
    private void SetObjectNode()
    {
        var nodeData = new NodeData(
            Id,
            SharedObjectTypeEnum.ObjectType.LinkedSource,
            null,
            null,
            null,
            null,
            DatabaseId,
            ContainerObjectType,
            SharedDatabaseClassEnum.StringToType(DatabaseClass, true),
            null,
            new LinkedSourceImageInfo(SourceDatabase?.Type, UserTypeEnum.TypeToString(Source)));
        ObjectNode = new NodeForHyperLinkEdit(nodeData, Name);
    }

    public DocumentationForMenuObject SourceDatabase
    {
        get { return sourceDatabase; }
        set
        {
            sourceDatabase = value;
            // Follows the assigned documentation rather than the linked-source object, so
            // assigning null clears it.
            SourceDatabaseId = value?.DatabaseId;
            SourceDatabaseSqlDialect = SqlDialectHelper.TryParseSqlDialect(value?.SqlDialect);
            SetObjectNode();
        }
    }

    private DocumentationForMenuObject sourceDatabase;
    public NodeForHyperLinkEdit ObjectNode { get; set; }
    public NodeForHyperLinkEdit DocumentationNode { get; set; }

    public void SetLinkableContainerData(int? linkableContainerId, SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass, SharedObjectTypeEnum.ObjectType? linkableContainerType)
    {
        if (ObjectNode?.NodeData != null)
        {
            ObjectNode.NodeData.LinkableContainerId = linkableContainerId;
            ObjectNode.NodeData.LinkableContainerClass = linkableContainerClass;
            ObjectNode.NodeData.LinkableContainerType = linkableContainerType;
        }
    }
}
