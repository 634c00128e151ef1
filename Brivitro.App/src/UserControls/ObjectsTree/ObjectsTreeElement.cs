/*
 * Wraps a domain, area or hyperlink-edit node as one row of a checkable object tree. Each
 * constructor builds a "type-id" key and, for children, the parent's key, so a flat list of
 * elements can be assembled into a hierarchy by matching keys. The element keeps the source row in
 * LinkObject, along with its display type, icon and checked state. Clone makes a new element with
 * the same property values, and the source row and image are shared rather than duplicated.
 */
using System.Drawing;
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.ObjectsTree
{
    public class ObjectsTreeElement : System.ICloneable
    {
        public int Id { get; set; }
        /// <summary>
        /// The type prefix keeps keys unique across tables: area 5 and domain 5 become "area-5" and
        /// "domain-5".
        /// </summary>
        public string IdForTree { get; set; }
        /// <summary>
        /// Stays null for domains, which makes them roots.
        /// </summary>
        public string ParentIdForTree { get; set; }
        public bool Checked { get; set; } = false;
        public string Title { get; set; }

        public ManagingRowsEnum.ManagingRows State { get; set; } = ManagingRowsEnum.ManagingRows.Normal;

        public object LinkObject { get; set; } = null;

        public Image Image { get; set; }

        public string Type { get; set; }

        public string DescriptionPlain { get; set; }

        /// <summary>
        /// Recomputed on every read, with newlines removed from the description; a null description
        /// is passed on as null.
        /// </summary>
        public string ShortDescriptionFormatted => DataLinkObject.CreateShortDescriptionFormatted(null, Title, DescriptionPlain?.WithoutNewLines());

        public ObjectsTreeElement()
        {

        }

        public ObjectsTreeElement(AreaLinkRow areaLinkRow, bool isChecked)
        {
            this.Title = areaLinkRow.Title;
            this.Id = areaLinkRow.Id;
            this.IdForTree = $"area-{this.Id}";
            // An area with ParentAreaId 3 hangs under "area-3"; a top-level area hangs under its
            // domain's key.
            this.ParentIdForTree = areaLinkRow.ParentAreaId != null ? $"area-{areaLinkRow.ParentAreaId}" : $"domain-{areaLinkRow.DomainId}";
            this.Checked = isChecked;
            this.LinkObject = areaLinkRow;
            this.Type = SharedDatabaseClassEnum.TypeToStringForDisplay(areaLinkRow.DatabaseClass);
            this.Image = Brivitro.Resources.Resources.area_16;
            this.DescriptionPlain = areaLinkRow.DescriptionPlain;
        }

        public ObjectsTreeElement(DomainLinkRow domainLinkRow, bool isChecked)
        {
            this.Title = domainLinkRow.Title;
            this.Id = domainLinkRow.Id;
            this.IdForTree = $"domain-{this.Id}";
            this.Checked = isChecked;
            this.LinkObject = domainLinkRow;
            this.Type = SharedDatabaseClassEnum.TypeToStringForDisplay(domainLinkRow.DatabaseClass);
            this.Image = DomainsHelper.GetImageByType(domainLinkRow.DatabaseClass);
            this.DescriptionPlain = domainLinkRow.DescriptionPlain;
        }

        public ObjectsTreeElement(NodeForHyperLinkEdit nodeForHyperLinkEdit, bool isChecked)
        {
            this.Title = nodeForHyperLinkEdit.DisplayText;
            // NodeData.Id must hold a value here.
            this.Id = nodeForHyperLinkEdit.NodeData.Id.Value;
            var type = SharedObjectTypeEnum.TypeToStringForSingleLower(nodeForHyperLinkEdit.NodeData.Type);
            this.IdForTree = $"{type}-{this.Id}";

            // A parent object id of zero or less means there is no parent object of the same type,
            // so the node hangs under its container.
            if (nodeForHyperLinkEdit.NodeData.ParentObjectId > 0)
                this.ParentIdForTree = $"{type}-{nodeForHyperLinkEdit.NodeData.ParentObjectId}";
            else
            {
                var containerType = SharedObjectTypeEnum.TypeToStringForSingleLower(nodeForHyperLinkEdit.NodeData.ContainerType);
                this.ParentIdForTree = $"{containerType}-{nodeForHyperLinkEdit.NodeData.ContainerId}";
            }

            this.Checked = isChecked;
            this.LinkObject = nodeForHyperLinkEdit;
            this.Type = SharedDatabaseClassEnum.TypeToStringForDisplay(nodeForHyperLinkEdit.NodeData.Class);
            // DescriptionPlain is not set here, so ShortDescriptionFormatted receives a null
            // description for these elements.
            this.Image = IconsSupport.GetObjectImageByNodeData(nodeForHyperLinkEdit.NodeData);
        }

        public object Clone()
        {
            return new ObjectsTreeElement()
            {
                Id = this.Id,
                IdForTree = this.IdForTree,
                ParentIdForTree = this.ParentIdForTree,
                Checked = this.Checked,
                Title = this.Title,
                State = this.State,
                LinkObject = this.LinkObject,
                Type = this.Type,
                Image = this.Image,
                DescriptionPlain = this.DescriptionPlain
            };
        }
    }
}
