/*
 * Extends a linked-object row with parsed enums and two hyperlink nodes, one for the object and
 * one for its container. The full constructor copies the row through the base and calls
 * Initialize, which parses the type, subtype, source and container strings. It then stores the
 * linkable container that owns the link and builds ObjectNode and DocumentationNode from those
 * values. The nodes read ObjectType.Value and ContainerObjectType.Value, so Initialize must run
 * first. The explicit interface members expose the raw string fields to navigation code.
 */
using System;
using System.Linq;
using Brivitro.App.Forms;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Helpers;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.Areas
{
    public class AreaDomainLinkedObjectExtended : AreaDomainLinkedObject, IGoTo, IObjectIdAndType
    {
        /// <summary>
        /// Object that describes Area, Domain, etc. where this linked object belongs to
        /// </summary>
        private readonly int linkableContainerId;
        private readonly SharedObjectTypeEnum.ObjectType linkableContainerType;
        private readonly SharedDatabaseClassEnum.DatabaseClass linkableContainerClass;

        // PROPERTIES
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; private set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; private set; }
        public UserTypeEnum.UserType? ObjectSource { get; private set; }
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; private set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ParentObjectSubtype { get; private set; }
        public UserTypeEnum.UserType? ParentObjectSource { get; private set; }
        /// <summary>
        /// Real type of the container. Never DatabaseClass, just like documentation type, etc.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ContainerObjectType { get; private set; }
        /// <summary>
        /// Real class of the container if shortened than use a class.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass? ContainerDatabaseClass { get; private set; }

        /// <summary>
        /// Parsed from ContainerTypeString each time it is read.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? ContainerDatabaseType
            => SharedDatabaseTypeEnum.StringToType(ContainerTypeString);

        public string ObjectTypeToDisplay
            => SharedObjectSubtypeEnum.TypeToStringForSingle(ObjectType, ObjectSubtype);

        public string ObjectNameToDisplay => GetObjectNameToDisplay();

        #region IGoTo, IObjectIdAndType

        /// <summary>
        /// Navigation through IGoTo and IObjectIdAndType gets the raw strings and ids, not the
        /// parsed enums.
        /// </summary>
        int? IGoTo.ContainerId => ContainerId;
        string IGoTo.ContainerClass => ContainerClassString;
        string IObjectIdAndType.ObjectType => ObjectTypeString;
        string IGoTo.ObjectSubtype => ObjectSubtypeString;
        string IGoTo.ObjectSource => ObjectSourceString;
        int IObjectIdAndType.ObjectId => ObjectId;
        #endregion

        public string FullName => ObjectNameToDisplay;
        /// <summary>
        /// Combines the container's own schema setting with its override.
        /// </summary>
        public bool ShowSchema => DatabaseRow.GetShowSchema(ContainerShowSchema, ContainerShowSchemaOverride);
        /// <summary>
        /// When true, auto-generated and unchanged (no notes, description) can be safely removed without any prompt, any data loss, etc.
        /// Examples:
        /// - Linked object that points to table that does not exist (already deleted), is automatically added with sync.
        /// - Linked object that lacks any metadata previously entered by a user.
        /// </summary>
        public bool IsForAdding { get; set; }

        public bool IsForDeleting { get; set; }
        public NodeForHyperLinkEdit ObjectNode { get; }

        public NodeForHyperLinkEdit DocumentationNode { get; }

        /// <summary>
        /// This constructor does not call Initialize, so the parsed enums stay unset and ObjectNode
        /// and DocumentationNode stay null.
        /// </summary>
        public AreaDomainLinkedObjectExtended()
        {
        }

        public AreaDomainLinkedObjectExtended(int linkableContainerId, SharedObjectTypeEnum.ObjectType linkableContainerType, SharedDatabaseClassEnum.DatabaseClass linkableContainerClass, AreaDomainLinkedObject domainLinkedObject) : base(domainLinkedObject)
        {
            // Must come first. The node data below reads ObjectType and ContainerObjectType, and
            // .Value throws if the strings did not parse.
            Initialize();

            this.linkableContainerId = linkableContainerId;
            this.linkableContainerType = linkableContainerType;
            this.linkableContainerClass = linkableContainerClass;
            var objectNodeData = new NodeData
            {
                Id = ObjectId,
                Type = ObjectType.Value,
                LinkableContainerId = this.linkableContainerId,
                LinkableContainerType = this.linkableContainerType,
                LinkableContainerClass = this.linkableContainerClass,
                ContainerId = ContainerId,
                ContainerType = ContainerObjectType.Value,
                ContainerClass = ContainerDatabaseClass,
                CustomInfo = ObjectType switch
                {
                    SharedObjectTypeEnum.ObjectType.BusinessGlossaryClass => BrivitroDesktop.GlossarySupport
                        ?.TermTypes
                        .FirstOrDefault(x => x.Code == ObjectSubtypeString)
                        ?.Title,
                    SharedObjectTypeEnum.ObjectType.Database or SharedObjectTypeEnum.ObjectType.UniversalConnection => ContainerDatabaseType,
                    SharedObjectTypeEnum.ObjectType.LinkedDatabase => new LinkedSourceImageInfo(SourceDatabaseType, UserTypeEnum.TypeToString(ObjectSource)),
                    _ => new ObjectImageInfo(ObjectTypeString, ObjectSubtypeString, ObjectSourceString, ObjectStatusString)
                }
            };
            ObjectNode = new NodeForHyperLinkEdit(objectNodeData, ObjectNameToDisplay);

            // Points to the container itself. The class goes into Class here, while the object
            // node puts it in ContainerClass.
            var documentationNodeData = new NodeData()
            {
                Id = ContainerId,
                Type = ContainerObjectType.Value,
                Class = ContainerDatabaseClass,
                LinkableContainerId = this.linkableContainerId,
                LinkableContainerType = this.linkableContainerType,
                LinkableContainerClass = this.linkableContainerClass,
                CustomInfo = ContainerDatabaseType
            };
            DocumentationNode = new NodeForHyperLinkEdit(documentationNodeData, ContainerTitle);
        }

        /// <summary>
        /// Public, so a row created with the parameterless constructor can parse its strings later.
        /// </summary>
        public void Initialize()
        {
            SetObjectTypes();
        }

        private void SetObjectTypes()
        {
            ObjectType = SharedObjectTypeEnum.StringToType(ObjectTypeString);
            ObjectSubtype = SharedObjectSubtypeEnum.StringToType(ObjectType, ObjectSubtypeString);
            ObjectSource = UserTypeEnum.ObjectToType(ObjectSourceString);
            ParentObjectType = SharedObjectTypeEnum.StringToType(ParentObjectTypeString);
            ParentObjectSubtype = SharedObjectSubtypeEnum.StringToType(ParentObjectType, ParentObjectSubtypeString);
            ParentObjectSource = UserTypeEnum.ObjectToType(ParentObjectSourceString);
            ContainerDatabaseClass = SharedDatabaseClassEnum.StringToType(ContainerClassString, true);
            // The container object type is derived from the parsed class, so an unparsed class
            // string affects both values.
            ContainerObjectType = SharedDatabaseClassEnum.GetDatabaseClassObjectType(ContainerDatabaseClass);
        }

        /// <summary>
        /// Databases, glossaries, glossary classes and universal connections show only their title.
        /// Other objects show the name, with the title in parentheses when it is set, for example
        /// "Orders (Customer orders)". That text is passed with the schema and ShowSchema to
        /// GetNameWithSchema.
        /// </summary>
        private string GetObjectNameToDisplay()
        {
            bool isTitleOnly = ObjectType is SharedObjectTypeEnum.ObjectType.Database or SharedObjectTypeEnum.ObjectType.BusinessGlossary or SharedObjectTypeEnum.ObjectType.BusinessGlossaryClass or SharedObjectTypeEnum.ObjectType.UniversalConnection;
            return isTitleOnly
                ? ObjectTitle
                : NamesGenerator.GetNameWithSchema(ObjectSchema, (String.IsNullOrEmpty(ObjectTitle) ? ObjectName : ObjectName + " (" + ObjectTitle + ")"), ShowSchema);
        }

    }
}
