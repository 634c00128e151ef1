/*
 * Gives each object type one descriptor object that answers the app's capability questions about
 * it. A subclass names its type through ObjectType. The base then forwards every shared-data
 * property to the descriptor that ObjectTypeSupportFactoryShared returns for that type, and
 * answers the remaining lineage, export, search, profiling and UI questions with defaults, mostly
 * false or null. The shared descriptor is looked up on first use and kept in a private field, so
 * ObjectType must not change during an instance's life. Three defaults read shared data: the
 * export label, export as a domain or area link, and deletion from the tree.
 */
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.Model.Enums;
using Brivitro.Model.ObjectTypesSupport;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using DevExpress.XtraBars;
using System.Collections.Generic;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// Implements every capability interface at once, so one instance serves all callers that ask
    /// about a type; concrete subclasses override only the answers that differ from the defaults
    /// below.
    /// </summary>
    public abstract class BaseObjectTypeSupport : IObjectTypeSupport, IObjectTypeSupportShared, IObjectTypeDataLineageSupport, IObjectTypeERDSupport, IObjectTypeNodeTypeSupport, IObjectTypeExportSupport, IObjectTypeProfilingSupport, IObjectTypeSearchSupport, IObjectTypeUISupport
    {
        /// <summary>
        /// Cached shared descriptor; it stays null until BaseData is first read.
        /// </summary>
        private IObjectTypeSupportShared baseData;

        /// <summary>
        /// Key used for the shared lookup; each subclass returns one constant enum member.
        /// </summary>
        public abstract SharedObjectTypeEnum.ObjectType ObjectType { get; }

        private IObjectTypeSupportShared BaseData
        {
            get
            {
                // A null result from the factory is not cached, so the lookup runs again on the
                // next access.
                if (baseData == null)
                {
                    baseData = ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(ObjectType);
                }
                return baseData;
            }
        }

        #region General
        /// <summary>
        /// Every general flag is false here; a subclass opts in by overriding it, as
        /// ColumnObjectTypeSupport does for HasHistory.
        /// </summary>
        public virtual bool HasSchemaTab => false;
        public virtual bool HasURL => false;
        public virtual bool HasEmbedURL => false;
        public virtual bool CanGetTableIDsOnScript => false;
        public virtual bool HasExternalId => false;
        public virtual bool HasSuggestedDescriptions => false;
        public virtual bool HasHtmlDescription => false;
        public virtual bool HasHistory => false;
        public virtual bool CanBeNotified => false;
        #endregion

        #region Shared data
        /// <summary>
        /// Everything in this region passes straight through to the shared descriptor, and reading
        /// any of it triggers the lazy lookup; none of these members is virtual, so subclasses
        /// cannot change them.
        /// </summary>
        public IObjectTypeSupportShared SharedObjectTypeSupport => BaseData;
        public IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups => BaseData.ObjectTypeGroups;
        public string TypeString => BaseData.TypeString;
        public string TableName => BaseData.TableName;
        public string MenuString => BaseData.MenuString;
        public string ShortString => BaseData.ShortString;
        /// <summary>
        /// Nullable flags are passed on as they are; where this class reads them itself, as for
        /// IsFromDatabase and IsDomainLinkable, null counts as false.
        /// </summary>
        public bool? IsFromDatabase => BaseData.IsFromDatabase;
        public string KeyFieldName => BaseData.KeyFieldName;
        public bool? IsTermLinkable => BaseData.IsTermLinkable;
        public bool? IsDomainLinkable => BaseData.IsDomainLinkable;
        public bool? IsRegularObject => BaseData.IsRegularObject;
        public bool? IsVisibleInTree => BaseData.IsVisibleInTree;
        public string StringForFollowing => BaseData.StringForFollowing;
        public string SingleString => BaseData.SingleString;
        public bool IsFolder => BaseData.IsFolder;
        public bool IsContainer => BaseData.IsContainer;
        public bool IsLinkableContainer => BaseData.IsLinkableContainer;
        public List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses => BaseData.DatabaseClasses;
        public bool HasDefinition => BaseData.HasDefinition;
        public bool HasName => BaseData.HasName;
        public bool HasTitle => BaseData.HasTitle;
        public bool HasDescriptionSearch => BaseData.HasDescriptionSearch;
        public bool HasTriggers => BaseData.HasTriggers;
        public bool HasRelations => BaseData.HasRelations;
        public bool HasUniqueKeys => BaseData.HasUniqueKeys;
        public bool HasDependencies => BaseData.HasDependencies;
        public bool HasSchema => BaseData.HasSchema;
        public bool HasLocation => BaseData.HasLocation;
        public bool HasModules => BaseData.HasModules;
        public bool HasLinkedTerms => BaseData.HasLinkedTerms;
        public bool CanBeAddedToIgnored => BaseData.CanBeAddedToIgnored;
        public bool CanBeAddedToERD => BaseData.CanBeAddedToERD;
        public int? TreeOrderNumber => BaseData.TreeOrderNumber;
        public bool IsCoreObject => BaseData.IsCoreObject;
        public string WebCatalogFolder => BaseData.WebCatalogFolder;
        public bool HasLinkedSource => BaseData.HasLinkedSource;
        public bool HasWorkflow => BaseData.HasWorkflow;
        public bool HasDataLineage => BaseData.HasDataLineage;
        public bool IsParsable => BaseData.IsParsable;
        #endregion

        #region Data lineage and ERD
        public virtual string ProcessInfoText => null;
        /// <summary>
        /// Each read parses the hex string into a new Color. The base gives a light grey fill, a
        /// darker grey fill for dark mode and a grey border, which DatasetObjectTypeSupport
        /// replaces.
        /// </summary>
        public virtual Color DiagramObjectColor => ColorTranslator.FromHtml("#F6F6F6");
        public virtual Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#5a5a5a");
        public virtual Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#b3b3b3");
        /// <summary>
        /// Process editing in lineage is off by default; DatasetObjectTypeSupport turns on adding
        /// and removing processes.
        /// </summary>
        public virtual bool HasDefaultProcess => false;
        public virtual bool HasItselfInOutputByDefault => false;
        public virtual bool CanAddNewProcess => false;
        public virtual bool CanRemoveProcess => false;
        public virtual string InflowPanelCustomLabel => null;
        public virtual string OutflowPanelCustomLabel => null;
        public virtual string InflowPanelCustomText => null;
        public virtual string OutflowPanelCustomText => null;
        public virtual bool ShouldCreateLineageAfterManualAdding => false;
        public virtual bool CanParseScript => false;
        #endregion

        #region Node type
        /// <summary>
        /// Null unless a subclass assigns a node type, as the Cube, Dataset and DataChangeTracking
        /// types do.
        /// </summary>
        public virtual NodeTypeEnum.NodeType? NodeType => null;
        #endregion

        #region Export
        public virtual bool SupportsExport => false;
        public virtual bool SupportsPDFExport => false;

        /// <summary>
        /// Returns null when SupportsExport is false, without consulting the shared descriptor;
        /// otherwise it lower-cases the shared TypeString, so a TypeString of Cube would give cube.
        /// </summary>
        public virtual string ExportTypeLabel
        {
            get
            {
                if (!SupportsExport)
                {
                    return null;
                }
                return SharedObjectTypeSupport.TypeString.ToLower();
            }
        }

        public virtual string ExportMenuType => null;
        /// <summary>
        /// Follows IsDomainLinkable with null read as false: true gives true, while false or null
        /// gives false.
        /// </summary>
        public virtual bool CanBeExportedAsDomainOrAreaLink => IsDomainLinkable.GetValueOrDefault();
        #endregion

        #region Profiling
        public virtual bool CanBeProfiled => false;
        #endregion

        #region Search
        /// <summary>
        /// DatabaseObjectTypeSupport turns search on and supplies its own description label.
        /// </summary>
        public virtual bool SupportsSearch => false;
        public virtual string SearchDescriptionLabel => null;
        #endregion

        #region UI
        /// <summary>
        /// UI defaults keep every button off and return null for captions and images, so a subclass
        /// that enables a feature also supplies its own caption and images, as
        /// DatasetObjectTypeSupport does for adding and designing.
        /// </summary>
        public virtual bool IsDesignTableBarButtonVisible => false;
        public virtual bool IsOpenInWebSupported => false;
        public virtual bool IsSaveButtonVisible => false;
        public virtual bool IsDesignButtonVisible => false;
        public virtual bool CanAddNewObject => false;
        public virtual string AddNewObjectCaption => null;
        public virtual Image AddNewObjectLargeImage => null;
        public virtual Image AddNewObjectImage => null;
        /// <summary>
        /// Nullable so that null can mean no style is chosen; DatasetObjectTypeSupport sets
        /// BarButtonStyle.Default.
        /// </summary>
        public virtual BarButtonStyle? AddNewObjectButtonStyle => null;
        public virtual bool HasBulkAddObjects => false;
        public virtual Image BulkAddObjectsLargeImage => null;
        public virtual Image BulkAddObjectsImage => null;
        public virtual bool CanBeDesignedManually => false;
        public virtual Image DesignObjectLargeImage => null;
        public virtual Image DesignObjectImage => null;
        public virtual bool HasPasteDocument => false;
        public virtual string PasteDocumentButtonCaption => null;
        public virtual Image PasteDocumentButtonImage => null;
        public virtual bool HasImportFromFile => false;
        public virtual string ImportFromFileButtonCaption => null;
        public virtual Image ImportFromFileButtonImage => null;
        public virtual string DatabaseAddObjectCaption => null;
        public virtual bool CanEditScriptInDesign => false;
        public virtual bool IsVisibleInObjectBrowser => false;
        public virtual bool HasSummaryControl => false;
        public virtual bool CanBeRenamedOnTree => false;
        public virtual bool HasTablesAndColumnsProgress => false;
        /// <summary>
        /// Follows IsFromDatabase with null read as false, so a type whose shared data reports true
        /// can be deleted from the tree unless a subclass overrides this.
        /// </summary>
        public virtual bool CanBeDeletedFromTree => IsFromDatabase.GetValueOrDefault();
        public virtual string ColumnsTabCaption => null;
        public virtual string NewColumnDefaultName => null;
        public virtual string NewParameterDefaultName => null;
        public virtual string ParametersTabCaption => null;
        public virtual bool IsTypeAllowedForDragging => false;
        public virtual Image ObjectTypeImage => null;
        public virtual Image ObjectTypeDeletedImage => null;
        public virtual Image ObjectTypeNewImage => null;
        public virtual Image ObjectTypeUpdatedImage => null;
        public virtual Image ObjectTypeUserImage => null;
        public virtual bool CanImportDescriptions => false;
        #endregion
    }
}
