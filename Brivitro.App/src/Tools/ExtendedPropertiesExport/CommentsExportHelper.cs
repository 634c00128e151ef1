using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.ExtendedPropertiesExport
{
    /// <summary>
    /// What comment exporters share: the descriptions of a documentation's tables, views and their
    /// columns, read from the repository, and the exception handling of the source's provider.
    /// </summary>
    public class CommentsExportHelper
    {
        private readonly ICommentsExportExceptionHanlder exceptionHandler;

        public CommentsExportHelper(ICommentsExportExceptionHanlder exceptionHandler)
        {
            this.exceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// The descriptions of the objects of the given types in the documentation, each followed
        /// by those of its columns. Objects and columns without a description are skipped. Views
        /// are named in the statements with viewKeyword, other objects with TABLE.
        /// </summary>
        public List<DBDescription> GetDescriptionObjects(int databaseId, IEnumerable<SharedObjectTypeEnum.ObjectType> types, string viewKeyword)
        {
            var result = new List<DBDescription>();
            foreach (var type in types ?? Enumerable.Empty<SharedObjectTypeEnum.ObjectType>())
            {
                var keyword = type == SharedObjectTypeEnum.ObjectType.View ? viewKeyword : "TABLE";
                foreach (var table in StaticData.UnitOfWork.Table.GetTablesByDatabase(databaseId, objectType: type) ?? new())
                {
                    if (!string.IsNullOrWhiteSpace(table.Description))
                    {
                        result.Add(new DBDescription
                        {
                            ObjectId = table.Id,
                            ObjectKeyword = keyword,
                            Schema = table.Schema,
                            Name = table.Name,
                            Description = table.Description
                        });
                    }

                    foreach (var column in StaticData.UnitOfWork.Column.GetDataByTable(table.Id, true) ?? new())
                    {
                        if (!string.IsNullOrWhiteSpace(column.Description))
                        {
                            result.Add(new DBDescription
                            {
                                ObjectId = table.Id,
                                ObjectKeyword = "COLUMN",
                                Schema = table.Schema,
                                Name = table.Name,
                                Column = column.Name,
                                Description = column.Description
                            });
                        }
                    }
                }
            }
            return result;
        }

        public void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            if (exceptionHandler == null)
            {
                action();
                return;
            }
            exceptionHandler.HandleExceptions(action, objectsFailureList, description);
        }
    }
}
