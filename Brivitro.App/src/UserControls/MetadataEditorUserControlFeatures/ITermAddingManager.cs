/*
 * Declares the two ways of adding terms to a glossary: from selected rows, or from object
 * definitions already made from them.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures;

public interface ITermAddingManager
{
    void AddNewGlossaryTerm(int? glossaryId, System.Collections.Generic.IEnumerable<object> selectedObjects, System.Windows.Forms.Form owner);
    void CheckGlossaryAndAddNewEntriesWithLinkedObjects(int? glossaryId, ObjectDefinition[] selectedObjects, System.Windows.Forms.Form owner);
}
