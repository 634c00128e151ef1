namespace Brivitro.Import.Models
{
    public class ObjectRow
    {
        public ObjectRow() { }
        public ObjectRow(Brivitro.Model.Data.Object.ObjectSynchronizationObject dataReader, int? databaseId, bool? multipleSchemasDatabase, Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? databaseType, Brivitro.DataProcessing.CustomFields.BaseCustomFieldsSupport customFieldsSupport = null) { }
        public ObjectRow(Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject databaseObject) { }
    }
}
