/*
 * Builds the documentation model for an area and the objects linked to it. Constructing an AreaDoc
 * reads the area's title, type, icon and domain id, and wraps each linked object returned by
 * LinkedObjectsService in an AreaDomainLinkDoc. It then builds an AreaDoc for every sub-area in
 * turn, so the whole subtree is loaded in the constructor. Last, it renders the area's ERD into a
 * bitmap when the options ask for diagrams, and clamps the reported size to a fixed box.
 * AreaDomainLinkDoc turns one linked-object row into display fields: a formatted name, object and
 * container icons, and id strings from PdfLinksSupport.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Brivitro.App.Areas.Services;
using Brivitro.App.Documentation;
using Brivitro.App.Tools;
using Brivitro.App.Tools.ERD;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.Classes.PropertyChange;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Enums;
using Brivitro.Shared.Enums;
using Area = Brivitro.Model.Data.Areas.AreaObject;
using Brivitro.Resources;
using Brivitro.App.Documentation.Tools;
using Brivitro.App.Classes.Synchronize.Areas;
using BrivitroOptionsModel = Brivitro.App.Documentation.Template.PdfTemplate.Model.PdfTemplateModel;

namespace Brivitro.App.Classes.Documentation
{
    public class AreaDoc : ObjectDoc
    {
        /// <summary>
        /// Limits for the reported diagram size. With ERD_SCALE at 1 the bitmap's pixel size is
        /// used unchanged before it is clamped to these limits.
        /// </summary>
        private const float MAX_ERD_WIDTH = 727f, MAX_ERD_HEIGHT = 999f, ERD_SCALE = 1f;

        public AreaDoc Parent { get; set; }

        public string Title { get; set; }
        public string Type { get; set; }

        public BindingList<AreaDomainLinkDoc> AreaLinks { get; set; }
        public BindingList<AreaDoc> SubAreas { get; set; }
        public Bitmap Icon { get; set; }
        public Bitmap Diagram { get; set; }
        public bool HasDiagramAnyNodes { get; private set; }
        /// <summary>
        /// Holds a SizeF only after GenerateDiagramERD has run with LoadErdDiagrams on; otherwise
        /// it stays null.
        /// </summary>
        public object DiagramSize { get; set; }
        /// <summary>
        /// Taken from the row. Without it GenerateDiagramERD returns early, so the area gets no
        /// diagram.
        /// </summary>
        private int? DomainId { get; set; } = null;
        public string AreasHeader { get; set; } = "Areas";

        /// <summary>
        /// When selectedAreasIDs is null every sub-area is included. The same filter is passed to
        /// each child, so it applies at every level. Headings come from the template only when it
        /// is a PdfTemplateModel; otherwise null is passed to the base.
        /// </summary>
        public AreaDoc(Area row, DocGeneratingOptions docGeneratingOptions, DocHeaders docHeaders, System.Collections.Generic.IEnumerable<int> selectedAreasIDs = null)
            : base(docGeneratingOptions, row, docHeaders, SharedObjectTypeEnum.ObjectType.Area,
                  (docGeneratingOptions?.Template as BrivitroOptionsModel)?.Customization?.Localization?.Headings)
        {
            Id = PrepareValue.ToInt(row.Id).Value;
            Title = PrepareValue.ToString(row.Title);
            Type = row.Type;
            Icon = IconsSupport.GetObjectIcon(ObjectType);
            DomainId = row.DomainId;

            // A null DatabaseClass on the row is passed as the enum's default value.
            var areaLinkedObjects = new LinkedObjectsService(StaticData.UnitOfWork).GetAreaLinkedObjects(row.Id, row.DatabaseClass.GetValueOrDefault(), false);
            AreaLinks = new BindingList<AreaDomainLinkDoc>(areaLinkedObjects.Select(x => new AreaDomainLinkDoc(docGeneratingOptions, x)).ToList());

            var subAreas = StaticData.UnitOfWork.Area.GetAreaObjectsByParentAreaId(row.Id);
            // The filter matches on AreaId, and Contains runs once per sub-area against the given
            // sequence.
            if (selectedAreasIDs != null)
            {
                subAreas = subAreas.Where(x => selectedAreasIDs.Contains(x.AreaId)).ToList();
            }
            // Each child constructor loads its own links, sub-areas and diagram. The recursion
            // ends only where the area hierarchy has no further children.
            SubAreas = new BindingList<AreaDoc>(subAreas.Select(x => new AreaDoc(x, docGeneratingOptions, docHeaders, selectedAreasIDs)).ToList());
            // Runs after Id and DomainId are assigned, because the guard in GenerateDiagramERD
            // checks both.
            GenerateDiagramERD(docGeneratingOptions, row);
        }

        /// <summary>
        /// Custom fields are rendered as HTML together with the description. The flag is passed
        /// through unchanged.
        /// </summary>
        protected override void RetrieveDescription(CustomFieldsData row, bool retrieveCustomFields = true)
        {
            RetrieveCustomFieldsAsHtmlWithDescription(row, retrieveCustomFields);
        }

        private void GenerateDiagramERD(DocGeneratingOptions docGeneratingOptions, Area areaObject)
        {
            // Returns before reading the options. Without a domain, an id or a row, Diagram and
            // DiagramSize keep their defaults.
            if (!DomainId.HasValue || !Id.HasValue || areaObject == null) return;
            if (docGeneratingOptions.LoadErdDiagrams)
            {
                var diagram = new Brivitro.App.Tools.ERD.Diagram.Diagram();
                // The manager is not stored. Only the diagram instance passed to it is used
                // afterwards, through ToImage and HasAnyNodes.
                new ERDObjectBrowserManager(DomainId.Value,
                                Id.Value,
                                areaObject.ErdShowTypes,
                                Shared.Enums.LinkStyleEnum.LinkStyle.FollowingColumnName,
                                diagram,
                                null,
                                null,
                                true,
                                showTitle: false,
                                showDescription: false,
                                showCaption: false,
                                nonNullable: areaObject.ErdShowNullable);
                // Copies the rendered image into a new Bitmap.
                Diagram = new Bitmap(diagram.ToImage());
                HasDiagramAnyNodes = diagram.HasAnyNodes;
                // Only DiagramSize is clamped; the Diagram bitmap keeps its pixel size. Each clamp
                // reuses the bitmap's own aspect ratio, so the proportions stay the same. Example:
                // 800x3000 is first cut to width 727, height 2726.25. Height is still above 999,
                // so it becomes 999 with width 999*800/3000 = 266.4.
                if (HasDiagramAnyNodes)
                {
                    float newDiagramWidth = Diagram.Width / ERD_SCALE;
                    float newDiagramHeight = Diagram.Height / ERD_SCALE;
                    if (newDiagramWidth > MAX_ERD_WIDTH)
                    {
                        float ratio = (float)Diagram.Height / (float)Diagram.Width;
                        newDiagramWidth = MAX_ERD_WIDTH;
                        newDiagramHeight = MAX_ERD_WIDTH * ratio;
                    }
                    if (newDiagramHeight > MAX_ERD_HEIGHT)
                    {
                        float ratio = (float)Diagram.Width / (float)Diagram.Height;
                        newDiagramHeight = MAX_ERD_HEIGHT;
                        newDiagramWidth = MAX_ERD_HEIGHT * ratio;
                    }
                    DiagramSize = new SizeF(newDiagramWidth, newDiagramHeight);
                }
                else
                {
                    // An empty diagram is dropped, and its size is reported as zero.
                    Diagram = null;
                    DiagramSize = new SizeF(0f, 0f);
                }
            }
        }
    }

    public class AreaDomainLinkDoc : ObjectDoc
    {
        public string DataType { get; set; }
        public Bitmap Icon { get; set; }
        public Bitmap DocumentationIcon { get; set; }
        public string DocumentationIdString { get; private set; }
        /// <summary>
        /// Custom field values are joined with the HTML new-line separator rather than plain text
        /// breaks.
        /// </summary>
        public override string NewLineSeparator => HTML_NEW_LINE_SEPARATOR;
        public override string CustomFieldsStringValuesSeparator => NewLineSeparator;

        public int OwnerId { get; private set; }
        public string OwnerType { get; private set; }
        public SharedObjectTypeEnum.ObjectType? OwnerTypeEnum => SharedObjectTypeEnum.StringToType(OwnerType);

        public int? LinkId { get; set; }
        public int LinkedObjectId { get; private set; }
        public string LinkedObjectType { get; private set; }
        public SharedObjectTypeEnum.ObjectType? LinkedObjectTypeEnum => SharedObjectTypeEnum.StringToType(LinkedObjectType);
        public SharedDatabaseClassEnum.DatabaseClass? DocumentationClass { get; private set; }

        public AreaDomainLinkDoc(DocGeneratingOptions docGeneratingOptions, AreaDomainLinkedObject row)
            : base(docGeneratingOptions, row)
        {
            NameHtml = Shared.Tools.ERD.ColumnNames.GetFullNameFormatted(
                row.ObjectPath, row.ObjectName, row.ObjectTitle);

            // If the container class string is not recognised and parsing throws
            // ArgumentException, DocumentationClass stays null. Other exceptions propagate.
            try
            {
                DocumentationClass = SharedDatabaseClassEnum.StringToType(row.ContainerClassString, true);
            }
            catch (ArgumentException)
            {
            }

            DocumentationTitle = row.ContainerTitle;
            var objectType = SharedObjectTypeEnum.StringToType(row.ObjectTypeString);
            DataType = SharedObjectTypeEnum.TypeToStringForSingle(objectType);
            Icon = IconsSupport.GetObjectIcon(row.ObjectTypeString, row.ObjectSubtypeString, row.ObjectSourceString);
            // A container type string that is a database type rather than an object type gets the
            // generic documentation icon. Otherwise the icon comes from the parsed container
            // object type.
            if (SharedObjectTypeEnum.StringToType(row.ContainerTypeString) == null
                && SharedDatabaseTypeEnum.StringToType(row.ContainerTypeString) != null)
            {
                DocumentationIcon = Resources.Resources.documentation_16;
            }
            else
            {
                DocumentationIcon = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.StringToType(row.ContainerTypeString));
            }
            DocumentationIdString = PdfLinksSupport.CreateIdString(row.ContainerId);
            DocumentationId = row.ContainerId;
            LinkId = row.LinkId;
            LinkedObjectId = row.ObjectId;
            LinkedObjectType = row.ObjectTypeString;

            // The object's id string combines host, container title, schema and name.
            // DocumentationIdString uses only the container id.
            IdString = PdfLinksSupport.CreateIdString(row.ContainerHost, row.ContainerTitle, row.ObjectSchema, row.ObjectName);
        }
    }
}
