/*
 * Wraps an existing primary key object as a selectable steward hub row. The constructor builds its
 * hyperlink nodes and a matching unique-constraint row once. Columns and Rows read through to the
 * wrapped data on each access.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Enums.UniqueConstraintType;
using Brivitro.App.Forms;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.App.StewardHub.Interfaces;

namespace Brivitro.App.StewardHub.Models
{
    public class TableKeyRow : IStewardHubBaseRow, ISelectable
    {
        /// <summary>
        /// Null-conditional, so an unset UniqueConstraintRow yields null instead of throwing.
        /// </summary>
        public string Columns => UniqueConstraintRow?.ColumnsString;
        public NodeForHyperLinkEdit ObjectNode { get; }
        public NodeForHyperLinkEdit DocumentationNode { get; }
        public PrimaryKeyBaseObjectWithLink PrimaryKeyBaseObjectWithLink { get; set; }
        public long? Rows => PrimaryKeyBaseObjectWithLink.StatsRowCount;
        public UniqueConstraintRow UniqueConstraintRow { get; set; }
        public bool IsSelected { get; set; }
        public bool CanBeSelected => true;

        public TableKeyRow(PrimaryKeyBaseObjectWithLink primaryKeyBaseObjectWithLink)
        {
            this.PrimaryKeyBaseObjectWithLink = primaryKeyBaseObjectWithLink;

            ObjectNode = primaryKeyBaseObjectWithLink.CreateObjectNode();
            DocumentationNode = primaryKeyBaseObjectWithLink.CreateDocumentationNode();

            // The constraint row is named by prefixing the object name, so an object named Orders
            // gives pk_Orders, and it is flagged as a user primary key.
            UniqueConstraintRow = new UniqueConstraintRow(primaryKeyBaseObjectWithLink.ObjectId, BrivitroDesktop.CustomFieldsSupport)
            {
                IsPK = true,
                Name = "pk_" + primaryKeyBaseObjectWithLink.ObjectName,
                UniqueConstraintTypeInt = 0,
                ConstraintType = UniqueConstraintTypeEnum.PK_user
            };
        }
    }
}
