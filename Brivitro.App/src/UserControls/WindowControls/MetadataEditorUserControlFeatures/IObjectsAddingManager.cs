/*
 * Declares commands for adding objects: single objects, user procedures and tables, file imports,
 * pasted documents, lookups and glossary entries. Most bool-returning methods take a parent form
 * and an openNodeAfterAdding flag defaulting to true. The lookup and glossary methods hand back
 * the new id through an out int?, and AddNewGlossaryEntry returns it directly.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.MenuTree;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IObjectsAddingManager
    {
        /// <summary>
        /// This AddObject overload has no ObjectType, while the overload two lines down and
        /// AddUserObject both require one.
        /// </summary>
        void AddObject(Form ownerForm, DBTreeNode invokingNode);
        void AddUserObject(Form ownerForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode);
        void AddObject(Form ownerForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode);
        /// <summary>
        /// objectType is nullable here, unlike in PasteDocument, AddUserProcedure and AddUserTable.
        /// </summary>
        bool ImportFromFile(Form parentForm, SharedObjectTypeEnum.ObjectType? objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true);
        bool PasteDocument(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true);
        bool AddUserProcedure(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true);
        bool AddUserTable(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true);
        /// <summary>
        /// AddLookup starts from a ColumnRow and its table node. As with any out parameter, every
        /// implementation must assign newLookupId before returning.
        /// </summary>
        bool AddLookup(Form parentForm, ColumnRow invokingRow, bool parentObjectCanBeProfiled, DBTreeNode tableNode, out int? newLookupId);

        /// <summary>
        /// Every title, type and description argument defaults to null, so a call with only form,
        /// node and the out variable passes null for each.
        /// </summary>
        bool AddGlossaryEntryFromNode(Form parentForm,
            DBTreeNode invokingNode,
            out int? newEntryId,
            string initialTermTitle = null,
            GlossaryTermTypes initialType = null,
            string descriptionHtml = null,
            string descriptionPlain = null,
            bool openNodeAfterAdding = true);

        /// <summary>
        /// Takes a glossary id instead of a tree node, and parentTermId defaults to null.
        /// </summary>
        bool PrepareDataAndAddGlossaryEntry(Form parentForm,
            int glossaryId, out int? newEntryId,
            int? parentTermId = null,
            string initialTermTitle = null,
            GlossaryTermTypes initialType = null,
            string descriptionHtml = null,
            string descriptionPlain = null);

        /// <returns>
        /// id of the added entry <b>if</b> the term was added successfully
        /// </returns>
        int? AddNewGlossaryEntry(int glossaryId, int? parentEntryId, string entryTitle, int? entryTypeId, string descriptionHtml, string descriptionPlain, int? workflowStatusId = null);
    }
}
