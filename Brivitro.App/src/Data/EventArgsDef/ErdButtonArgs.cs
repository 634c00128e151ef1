/*
 * Event data describing an ERD button's state: visibility, whether the selection is a relation or
 * a table, and an optional object type and database class.
 */
namespace Brivitro.App.Data.EventArgsDef
{
    using System;
    using Brivitro.Shared.Enums;

    public class ErdButtonArgs: EventArgs
    {
        public bool Visible { get; set; }
        public bool IsRelation { get; set; }
        public bool? IsUserRelation { get; set; }
        /// <summary>
        /// Get-only, so the table flag can be set only through the constructor.
        /// </summary>
        public bool IsTable { get; }
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }

        /// <summary>
        /// isUserRelation may be omitted, and then it stays null.
        /// </summary>
        public ErdButtonArgs(bool visible, bool isRelation, bool isTable, SharedObjectTypeEnum.ObjectType? objectType,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass, bool? isUserRelation = null)
        {
            Visible = visible;
            IsRelation = isRelation;
            IsUserRelation = isUserRelation;
            IsTable = isTable;
            this.ObjectType = objectType;
            this.DatabaseClass = databaseClass;
        }
    }
}
