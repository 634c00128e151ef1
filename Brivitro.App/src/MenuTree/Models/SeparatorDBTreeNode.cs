/*
 * Builds tree nodes of the Separator object type whose label is fixed by one of two factory
 * methods, so each node's unique id can be derived from its label.
 */
namespace Brivitro.App.MenuTree.Models
{
    public class SeparatorDBTreeNode : DBTreeNode
    {
        public const string DATA_CONTENT_TEXT = "Data content";
        public const string GLOSSARY_CONTENT_TEXT = "Glossary content";
        public const string DATA_CONTENT_SEPARATOR_ID = "DATA_CONTENT_SEPARATOR";
        public const string GLOSSARY_CONTENT_SEPARATOR_ID = "GLOSSARY_CONTENT_SEPARATOR";

        public SeparatorDBTreeNode(string name)
        {
            BaseName = name;
            ObjectType = Shared.Enums.SharedObjectTypeEnum.ObjectType.Separator;
        }

        /// <summary>
        /// Derived from BaseName by exact match: "Glossary content" gives
        /// GLOSSARY_CONTENT_SEPARATOR, while any other label, including one passed straight to the
        /// constructor, gives an empty string.
        /// </summary>
        public override string UniqueId
        {
            get
            {
                switch (BaseName)
                {
                    case DATA_CONTENT_TEXT: return DATA_CONTENT_SEPARATOR_ID;
                    case GLOSSARY_CONTENT_TEXT: return GLOSSARY_CONTENT_SEPARATOR_ID;
                }

                return string.Empty;
            }
        }

        public static DBTreeNode CreateDataContentSeparator()
        {
            return new SeparatorDBTreeNode(DATA_CONTENT_TEXT);
        }

        public static DBTreeNode CreateGlossaryContentSeparator()
        {
            return new SeparatorDBTreeNode(GLOSSARY_CONTENT_TEXT);
        }
    }
}
