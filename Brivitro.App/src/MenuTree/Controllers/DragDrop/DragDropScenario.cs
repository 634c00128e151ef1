/*
 * Lists the drag-and-drop cases, each pairing what is dragged with where it is dropped. No values
 * are set, so members number from 0 in declaration order, and inserting one shifts every later
 * value.
 */
namespace Brivitro.App.MenuTree.Controllers.DragDrop
{
    public enum DragDropScenario
    {
        TermToLinkableObject,
        TermToTerm,
        TermToAnotherGlossary,
        TermToSameGlossaryFolderInTreeView,
        TermToAnotherGlossaryFolder,
        TermToSameGlossaryFolderInFlatView,
        DomainToAnotherFolder,
        AreaToArea,
        AreaToAnotherDomain,
        AreaToSameDomain,
        LinkableObjectToArea,
        ColumnToLookup,
        LinkableObjectToDomain,
        LinkableObjectToTerm,
        ObjectToDatabase,
        ObjectToDatabaseFolder,
        FileToStructures
    }
}
