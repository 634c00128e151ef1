/*
 * Menu tree item for a data type. The table-like base class does the work, and this class only
 * supplies the DataType object type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class DataType : Base.TableLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.DataType;

        public DataType(IDataType model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
