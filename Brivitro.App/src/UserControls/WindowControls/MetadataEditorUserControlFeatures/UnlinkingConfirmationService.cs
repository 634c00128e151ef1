/*
 * Asks the user to confirm removing links with an OK/Cancel warning box and returns true only when
 * OK is chosen. One overload builds its text from selected grid rows: a single row is described by
 * its runtime type, and several rows by their count. The other two overloads build the text from
 * names passed in, and run the license repository check first. The grid overload skips that check.
 * In every overload a null dialog result counts as a refusal.
 */
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Lookups;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;

public class UnlinkingConfirmationService : IUnlinkingConfirmationService
{
    /// <summary>
    /// The selected rows are row handles that are resolved through gridView.GetRow. A null or empty
    /// array returns false without showing any dialog.
    /// </summary>
    public bool ConfirmUnlinking(int[] selectedRows, ColumnView gridView, ObjectType objectType, Form owner = null)
    {
        if (selectedRows == null || selectedRows.Length == 0)
        {
            return false;
        }

        var selectedRowsCount = selectedRows.Length;

        StringBuilder messageBuilder = new StringBuilder();
        if (selectedRowsCount == 1)
        {
            // The four type checks below pick the wording. Each one pulls the names to show in
            // bold from its own row type.
            var link = gridView.GetRow(selectedRows[0]);
            if (link is AreaDomainLinkedObjectExtended linkedObject)
            {
                messageBuilder.Append($"Are you sure you want to remove link between <b>{linkedObject.ObjectNameToDisplay}</b> and " +
                    $"current {SharedObjectTypeEnum.TypeToStringForSingleLower(objectType)}?")
                    .Append(Environment.NewLine).Append(Environment.NewLine)
                    .Append("Unlinked object will not be deleted from repository.");
            }
            else if (link is DataLinkObjectExtended dataLink)
            {
                // ElementType takes precedence, and ObjectType is used only when ElementType is
                // null. The chosen label is lowercased in the text.
                string dataLinkTypeString = dataLink.ElementType ?? dataLink.ObjectType;
                messageBuilder.Append($"Are you sure you want to remove {SharedObjectTypeEnum.TypeToStringForSingleLower(objectType)}" +
                    $" between <b>{dataLink.FullNameWithTitleForObject}</b>" +
                    $" {dataLinkTypeString.ToLower()} and <b>{dataLink.TermTitle}</b> {dataLink.TermType.ToLower()}?");
            }
            else if (link is LinkedColumnObject linkedColumn)
            {
                messageBuilder.Append($"Are you sure you want to remove {SharedObjectTypeEnum.TypeToStringForSingleLower(objectType)}"
                    + $" to column <b>{linkedColumn.FullName}</b>?");
            }
            else if (link is TermRelationshipObjectExtended termRelationshipObject)
            {
                messageBuilder.Append($"Are you sure you want to remove {SharedObjectTypeEnum.TypeToStringForSingleLower(objectType)}" +
                    $" between <b>{termRelationshipObject.CurrentTermTitle}</b>" +
                    $" {termRelationshipObject.CurrentTermType?.ToLower()} " +
                    $"and <b>{termRelationshipObject.RelatedTermTitle}</b> {termRelationshipObject.RelatedTermType?.ToLower()}?");
            }
        }
        else //if more than one link is selected
        {
            // For an area or domain, the count refers to links to the current object, so 3 rows
            // read "remove 3 links to current …". Other types use the type's menu label instead.
            // Either text ends with the closing bold tag that matches the one opened before the
            // count.
            string objectTypeText = objectType.IsAreaOrDomain()
                ? $"links </b> to current {SharedObjectTypeEnum.TypeToStringForSingleLower(objectType)}"
                : $"{SharedObjectTypeEnum.TypeToStringForMenu(objectType)?.ToLower()}</b>";
            messageBuilder.Append($"Are you sure you want to remove <b>{selectedRowsCount} {objectTypeText}?")
                .Append(Environment.NewLine).Append(Environment.NewLine)
                .Append("Unlinked objects will not be deleted from repository.");
        }

        // The title is pluralized only for more than one row, giving "Remove links".
        var result = GeneralMessageBoxesHandling.Show(
            message: messageBuilder.ToString(),
            "Remove link" + (selectedRowsCount > 1 ? "s" : string.Empty),
            MessageBoxButtons.OKCancel,
            MessageBoxIcon.Warning,
            owner: owner);

        // A null result is treated the same as Cancel.
        if (result == null) return false;
        return result.DialogResult == DialogResult.OK;
    }

    public bool ConfirmUnlinking(string linkOwnerName, ObjectType linkOwnerObjectType, Form owner = null)
    {
        // If the license repository check fails, the method returns false before any dialog is
        // shown.
        if (!Licenses.CheckRepositoryVersionAfterLogin())
        { return false; }

        // The message names only the link owner and its type, with a single line break before the
        // note that the unlinked object stays in the repository.
        var result = GeneralMessageBoxesHandling.Show(string.Concat($"Are you sure want to remove link from <b>{linkOwnerName}</b> " +
            $"{SharedObjectTypeEnum.TypeToStringForSingleLower(linkOwnerObjectType)}?", Environment.NewLine, "Unlinked object will not be deleted from repository."),
            "Remove link", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, owner: owner);
        if (result == null) return false;
        return result.DialogResult == DialogResult.OK;
    }

    /// <summary>
    /// This overload names both sides: the linked object it points to and the owner the link is
    /// removed from.
    /// </summary>
    public bool ConfirmUnlinking(string linkedObjectName, ObjectType linkedObjectType,
        string linkOwnerName, ObjectType linkOwnerObjectType, Form owner = null)
    {
        if (!Licenses.CheckRepositoryVersionAfterLogin())
        { return false; }

        // Both type names are lowercased singular labels, so each one reads as a noun after its
        // bold name.
        var result = GeneralMessageBoxesHandling.Show(string.Concat($"Are you sure want to remove link " +
            $"to <b>{linkedObjectName}</b> {SharedObjectTypeEnum.TypeToStringForSingleLower(linkedObjectType)} " +
            $"from <b>{linkOwnerName}</b> {SharedObjectTypeEnum.TypeToStringForSingleLower(linkOwnerObjectType)}?", Environment.NewLine,
            "Unlinked object will not be deleted from repository."), "Remove link", MessageBoxButtons.OKCancel,
            MessageBoxIcon.Warning, owner: owner);

        if (result == null) return false;
        return result.DialogResult == DialogResult.OK;
    }
}
