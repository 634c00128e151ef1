/*
 * Builds placeholder text for objects without a script and colours source text into a rich edit
 * control through one shared colorizer instance.
 */
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Tools;
using Brivitro.App.UserControls;
using Brivitro.Shared.Enums;
using System.Windows;

namespace Brivitro.App.UserControls.Script
{
    public static class ScriptHelpers
    {
        /// <summary>
        /// Checked in order: designer-made objects get a prompt naming the object type, CLR
        /// functions, procedures and triggers a fixed notice, and anything else the message from
        /// the database type's support class.
        /// </summary>
        public static string GetEmptyScriptMessage(SharedDatabaseTypeEnum.DatabaseType? databaseType, UserTypeEnum.UserType? source, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype subType)
        {
            if (source == UserTypeEnum.UserType.Designer)
                return "No script provided. To add the script use the Design " + SharedObjectTypeEnum.TypeToStringForSingle(objectType) + " button.";
            else if (subType == SharedObjectSubtypeEnum.ObjectSubtype.FunctionCLR || subType == SharedObjectSubtypeEnum.ObjectSubtype.ProcedureCLR || subType == SharedObjectSubtypeEnum.ObjectSubtype.TriggerCLR)
                return "The script is unavailable for assembly (CLR) functions/procedures.";
            else
                return DatabaseSupportFactory.GetDatabaseSupport(databaseType, false).EmptyScriptMessage;
        }

        /// <summary>
        /// Created once and reused by every ColorizeSyntax call.
        /// </summary>
        static readonly ColorCode.CodeColorizer codeColorizer = new ColorCode.CodeColorizer();

        /// <summary>
        /// By default the language is SQL and empty paragraphs at the start are removed.
        /// </summary>
        public static void ColorizeSyntax(RichEditUserControl destination, string sourceCode, string language = "SQL", bool removeEmptyParagraphsFromBeginning = true)
        {
            RichEditUserControlHelper.ColorizeSyntax(destination, codeColorizer, sourceCode, language, removeEmptyParagraphsFromBeginning);
        }
    }
}
