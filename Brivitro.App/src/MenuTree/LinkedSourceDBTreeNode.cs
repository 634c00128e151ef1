/*
 * Presents a linked-source menu object as a menu tree node. The displayed name joins the base name
 * with the source database title, and a trailing asterisk marks edits. The node reports no
 * database class, and its node data carries the source database type and source for its image.
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.MenuTree
{
    public class LinkedSourceDBTreeNode : MenuObjectDBTreeNode
    {
        public LinkedSourceDBTreeNode(LinkedSourceObjectForMenuObject menuObject, DocumentationForMenuObject documentationMenuObject) : base(menuObject, documentationMenuObject)
        {
        }

        public override string Name
        {
            get
            {
                return GetNameForLinkedSource();
            }
        }

        /// <summary>
        /// A linked source reports no database class.
        /// </summary>
        public override SharedDatabaseClassEnum.DatabaseClass? Class { get { return null; } }

        private string GetNameForLinkedSource()
        {
            var linkedSourceObject = MenuObject as LinkedSourceObjectForMenuObject;

            if (linkedSourceObject != null)
            {
                // For example, a base name "X" and a title "Sales" give "XSales", or "XSales*"
                // once edited.
                var name = BaseName + linkedSourceObject.SourceDatabaseTitleToDisplay;
                if (IsEdited)
                    name += "*";
                return name;
            }

            // This is returned when the menu object is not a linked source.
            return String.Empty;
        }

        public override DBTreeNode Clone()
        {
            // The new node uses the same menu and documentation objects and is given this node's
            // parent.
            return new LinkedSourceDBTreeNode(MenuObject as LinkedSourceObjectForMenuObject, documentationMenuObject)
            {
                ParentNode = ParentNode
            };
        }

        protected override object GetCustomInfoForNodeData()
        {
            return new LinkedSourceImageInfo((MenuObject as LinkedSourceObjectForMenuObject).SourceDatabaseType, MenuObject.Source);
        }
    }
}
