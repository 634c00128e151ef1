/*
 * Creates glossary terms from selected objects or grid rows and links each new term to the object,
 * or the object element, it was made from. AddNewGlossaryTerm turns rows into ObjectDefinition
 * values and passes them to CheckGlossaryAndAddNewEntriesWithLinkedObjects. That method confirms a
 * batch, finds the glossary or asks for a new one, then takes the single-term path or the batch
 * path. Both paths build the description and the title the same way and insert the data link
 * through the mapping service, then open the new term or the glossary's term folder in the
 * navigation tree.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Glossaries;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.CustomMessageBox;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    public class TermAddingManager : ITermAddingManager
    {
        private readonly IContainerManager containerManager;
        private readonly IObjectsAddingManager objectsAddingManager;
        /// <summary>
        /// Handed to the container manager when the target glossary is missing, so that a new one
        /// can be created.
        /// </summary>
        private readonly IContainerSupport glossarySupport;
        private readonly INavigationController navigationController;
        /// <summary>
        /// Checks that the glossary exists, reads the default term type and looks up existing term
        /// titles.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IGlossaryMappingService glossaryMappingService;

        public TermAddingManager(IContainerManager containerManager, IObjectsAddingManager objectsAddingManager, IContainerSupport glossarySupport, INavigationController navigationController, IUnitOfWork unitOfWork, IGlossaryMappingService glossaryMappingService)
        {
            this.containerManager = containerManager;
            this.objectsAddingManager = objectsAddingManager;
            this.glossarySupport = glossarySupport;
            this.navigationController = navigationController;
            this.unitOfWork = unitOfWork;
            this.glossaryMappingService = glossaryMappingService;
        }

        /// <summary>
        /// Rows that are not ITermDraggable become definitions whose values are all null; they
        /// still count towards the batch but get no data link.
        /// </summary>
        public void AddNewGlossaryTerm(int? glossaryId, IEnumerable<object> selectedObjects, Form owner)
        {
            var selectedTerms = selectedObjects
                .Select(x => new ObjectDefinition(x as Model.Data.Common.Interfaces.DragDrop.ITermDraggable)
                )
                .ToArray();

            CheckGlossaryAndAddNewEntriesWithLinkedObjects(glossaryId, selectedTerms, owner);
        }

        public void CheckGlossaryAndAddNewEntriesWithLinkedObjects(int? glossaryId, ObjectDefinition[] selectedObjects, Form owner)
        {
            // An empty selection does nothing: there is no question and no glossary is created.
            if (selectedObjects.Length == 0)
                return;

            // A single object goes through PrepareDataAndAddGlossaryEntry with the owner form;
            // several objects are added directly after one confirmation.
            bool addingSingleTerm = selectedObjects.Length == 1;

            if (!addingSingleTerm)
            {
                var dialogResult = CustomMessageBoxForm.Show($"Do you want to add <b>{selectedObjects.Length}</b> terms?", "Add terms", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null, 1, owner);
                if (dialogResult != DialogResult.Yes)
                    return;
            }

            bool glossaryExists = false;
            // A null, zero or negative id counts as no glossary without asking the repository.
            if (glossaryId != null && glossaryId > 0)
            {
                glossaryExists = unitOfWork.Glossary.Exists((int)glossaryId);
            }

            if (!glossaryExists)
            {
                // The returned id is null or not positive when no glossary was made, and the check
                // below then ends the whole operation.
                glossaryId = containerManager.StartAddingNewContainer(glossarySupport, null, false, owner);   // Glossary menu support
            }

            if (glossaryId == null || glossaryId <= 0)
                return;

            if (addingSingleTerm)
                AddNewGlossaryEntryWithLinkedObject((int)glossaryId, selectedObjects.First(), owner);
            else
                AddNewGlossaryEntriesWithLinkedObjects((int)glossaryId, selectedObjects);
        }

        /// <summary>
        /// Creates new glossary entries with specified name (in selectedObjects) with linked data objects
        /// </summary>
        private void AddNewGlossaryEntriesWithLinkedObjects(int glossaryId, ObjectDefinition[] objectDefinitions)
        {
            RichEditControl descriptionRichEditControl = new();
            descriptionRichEditControl.Appearance.Text.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);

            // Every term in the batch gets the default term type, and the same id picks the term
            // folder that is opened at the end.
            try
            {
                // get Default Term Type Id
                int? termTypeId = unitOfWork.GlossaryTermTypes.GetDefaultTermTypeId();

                bool atLeastOneWasAttributeOrColumn = false;
                foreach (var item in objectDefinitions)
                {
                    PrepareDescriptionForNewTerm(item, out string descriptionHtml, out string descriptionPlain);

                    // name must be with the given name and increment
                    string name = PrepareTermName(item);

                    // Terms are added one at a time. A missing or non-positive id returns at once,
                    // so later objects get no term, no tracking call is made and the glossary is
                    // not opened; terms already added stay.
                    var termId = objectsAddingManager.AddNewGlossaryEntry(glossaryId, null, name, termTypeId, descriptionHtml, descriptionPlain, null);
                    if (termId == null || termId <= 0)
                        return;

                    // Only definitions with both a type and an object id are linked. For an
                    // element, the link names its parent object and carries the element's own id,
                    // so a column links to its parent with the column's id as ElementId.
                    if (item.ObjectType != null && item.ObjectId != null)
                    {
                        glossaryMappingService.InsertDataLink(new DataLinkObjectBase((int)termId,
                            item.ObjectTypeString,
                            (int)item.ObjectId,
                            item.ElementId,
                            item.ElementTypeString
                        ));
                        // The tracking call below runs once per batch, and only when at least one
                        // linked definition was made from a column.
                        atLeastOneWasAttributeOrColumn |= item?.ObjectType == SharedObjectTypeEnum.ObjectType.Column;
                    }
                }
                if (atLeastOneWasAttributeOrColumn)
                    ReferenceDataTrackingHelper.TrackReferenceSelvaTixt();

                // Open glossary - workaround to refresh Glossary with selected content folder
                navigationController.OpenContentFolderNode(glossaryId, SharedDatabaseClassEnum.DatabaseClass.Glossary, SharedObjectTypeEnum.ObjectType.Term, termTypeId, true);
            }
            finally
            {
                descriptionRichEditControl?.Dispose();
            }
        }

        /// <summary>
        /// Creates new glossary entry with specified name with linked data object
        /// </summary>
        private void AddNewGlossaryEntryWithLinkedObject(int glossaryId, ObjectDefinition objectDefinition, Form owner)
        {
            PrepareDescriptionForNewTerm(objectDefinition, out string descriptionHtml, out string descriptionPlain);

            string termName = PrepareTermName(objectDefinition);

            // Returns false when no term was added, and then nothing is linked or opened; termId
            // is read only after it returns true.
            if (!objectsAddingManager.PrepareDataAndAddGlossaryEntry(owner, glossaryId, out var termId, null, termName, null, descriptionHtml, descriptionPlain))
            {
                return;
            }

            // A definition with no type or no object id ends here: the term stays unlinked and its
            // node is not opened.
            if (objectDefinition.ObjectType != null && objectDefinition.ObjectId != null)
            {
                glossaryMappingService.InsertDataLink(new DataLinkObjectBase((int)termId,
                    objectDefinition.ObjectTypeString,
                    (int)objectDefinition.ObjectId,
                    objectDefinition.ElementId,
                    objectDefinition.ElementTypeString
                ));
            }
            else
                return;

            if (objectDefinition?.ObjectType == SharedObjectTypeEnum.ObjectType.Column)
                ReferenceDataTrackingHelper.TrackReferenceSelvaTixt();

            navigationController.OpenObjectNode(glossaryId, SharedDatabaseClassEnum.DatabaseClass.Glossary, (int)termId, SharedObjectTypeEnum.ObjectType.Term);
        }

        private static void PrepareDescriptionForNewTerm(ObjectDefinition objectDefinition, out string descriptionHtml, out string descriptionPlain)
        {
            RichEditControl descriptionRichEditControl = new();
            descriptionRichEditControl.Appearance.Text.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);

            // RetrieveDescriptions as shown always clears HasHtmlDescription, so the plain-text
            // branch runs and the HTML is built from plain text.
            objectDefinition.RetrieveDescriptions();
            if (objectDefinition.HasHtmlDescription)
            {
                descriptionRichEditControl.HtmlText = objectDefinition.Description;
            }
            else
            {
                descriptionRichEditControl.Text = objectDefinition.Description;
            }
            // Both outputs are read from the same control, so the HTML and the plain description
            // hold the same text.
            descriptionHtml = RichEditControlHelper.GetHtmlTextWithFixedFonts(descriptionRichEditControl);
            descriptionPlain = descriptionRichEditControl.Text;
        }

        /// <summary>
        /// Prepare the term name to get proper format, from: SomeName_to_Format to Some Name To Format.
        /// Term needs to have unique Name in glossary, so if it has the same Name then we need to add a number (3)
        /// that should be one higher than max already existing in DB number glossary term with the same Name.
        /// </summary>
        private string PrepareTermName(ObjectDefinition item)
        {
            try
            {
                string preparedName = item.Name;
                // An all-capitals name is lowered first so that it splits into words rather than
                // letters; for example, CUSTOMER_ID becomes customer_id and ends as Customer Id.
                if (preparedName.ToUpper() == preparedName)
                    preparedName = preparedName.ToLower();

                // Capitalises the first letter and every letter after an underscore or a space,
                // and turns underscores into spaces.
                preparedName = Regex.Replace(
                    input: preparedName,
                    pattern: "(^\\p{Lu}|_\\p{Lu}|^\\p{Ll}|_\\p{Ll}| \\p{Ll}| \\p{Lu})",
                    evaluator: m => m.ToString().Replace("_", " ").ToUpper());
                // Splits camel case: customerID becomes Customer ID. The next line splits
                // acronyms, so XMLParser becomes XML Parser.
                preparedName = Regex.Replace(preparedName, "(\\p{Ll})(\\p{Lu})", "$1 $2");
                preparedName = Regex.Replace(preparedName, "(\\p{Lu})(\\p{Lu}\\p{Ll})", "$1 $2");

                // Both lookups compare against the titles of every term, not only the terms in
                // this glossary.
                bool termExists = unitOfWork.Term.Query().Any(x => x.Title == preparedName);

                var termNumbers = unitOfWork.Term.GetTermTitleExistingNumbers(preparedName);

                // The first argument is true when the prepared title is free; otherwise the
                // numbers already in use are passed on to choose the numbered title.
                var newName = FindingNewName.GetNewName(!termExists, preparedName, termNumbers);
                return newName;
            }
            catch (Exception)
            {
                // Any failure, including a null Name, falls back to the object's raw name
                // unchanged.
                return item.Name;
            }
        }
    }
}
