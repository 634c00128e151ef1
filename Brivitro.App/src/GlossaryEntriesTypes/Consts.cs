/*
 * Control names that validator errors are keyed by, so the editor can mark the matching field.
 */
namespace Brivitro.App.GlossaryEntriesTypes
{
    public class Consts
    {
        public const string TITLE_FIELD = "titleTextEdit";
        public const string LIST_NAME_FIELD = "listNameTextEdit";
        public const string ICON_FIELD = "iconComboBoxEdit";
    }
}
