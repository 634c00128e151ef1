/*
 * Turns a pipeline dataset definition into an AzureSourceObjectDetails that names the object the
 * dataset reads. One overload takes a Synapse artifacts dataset and the other takes a Data Factory
 * management dataset. Each overload switches on the concrete dataset type and picks the properties
 * that identify the object: schema and table for most relational tables, a single table or
 * collection name for some stores, the Location object for file-format datasets, or the relative
 * URL for REST resources. Names go through ExpressionsHelper.GetPropertyValueFromDatasetProperties
 * before reaching the constructor, while Location objects are passed as they are. The caller's
 * connection details are attached to every result. When a type is not handled, the Synapse
 * overload returns null, and the Data Factory overload falls back to the dataset's
 * AdditionalProperties.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse;

/// <summary>
/// Stateless static class: the only state is each method's locals, so the methods can be called in
/// any order.
/// </summary>
public static class AzureSourceObjectDetailsFactory
{
    /// <summary>
    /// Cases are tested from top to bottom and the first matching type wins. A null dataset matches
    /// no type pattern and falls through to the null return. Relational cases use the Synapse SDK's
    /// SchemaTypePropertiesSchema and Table properties, with no TableName fallback like the Data
    /// Factory overload has.
    /// </summary>
    public static Models.AzureConnectionDetails.AzureSourceObjectDetails GetSourceObjectDetails(
        Azure.Analytics.Synapse.Artifacts.Models.Dataset dataset,
        Models.AzureConnectionDetails.IAzureConnectionDetails connectionDetails)
    {
        // Both names start empty and each case assigns the ones it needs. Single-name cases leave
        // schema untouched and never pass it on.
        var schema = string.Empty;
        var table = string.Empty;
        switch (dataset)
        {
            // Schema-and-table cases turn each raw dataset property into a string through the
            // helper, then use the three-argument constructor with the schema first.
            case Azure.Analytics.Synapse.Artifacts.Models.AmazonRdsForSqlServerTableDataset
                    amazonRdsForSqlServerTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRdsForSqlServerTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRdsForSqlServerTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table,
                    connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AmazonRedshiftTableDataset amazonRedshiftTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRedshiftTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRedshiftTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // Stores without a schema property read only TableName and use the two-argument
            // constructor, so the result has no schema part.
            case Azure.Analytics.Synapse.Artifacts.Models.AzureMariaDBTableDataset azureMariaDbTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureMariaDbTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AzureMySqlTableDataset azureMySqlTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureMySqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AzurePostgreSqlTableDataset azurePostgreSqlTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azurePostgreSqlTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azurePostgreSqlTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AzureSqlDWTableDataset azureSqlDwTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlDwTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlDwTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AzureSqlMITableDataset azureSqlMiTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlMiTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlMiTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AzureSqlTableDataset azureSqlTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AzureTableDataset azureTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.Db2TableDataset db2TableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(db2TableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(db2TableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.MariaDBTableDataset mariaDbTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mariaDbTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            // MongoDB datasets put the collection name in the table slot. Atlas and V2 read
            // Collection, while the older type reads CollectionName.
            case Azure.Analytics.Synapse.Artifacts.Models.MongoDbAtlasCollectionDataset mongoDbAtlasCollectionDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mongoDbAtlasCollectionDataset.Collection);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.MongoDbCollectionDataset mongoDbCollectionDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mongoDbCollectionDataset.CollectionName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.MongoDbV2CollectionDataset mongoDbV2CollectionDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mongoDbV2CollectionDataset.Collection);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.MySqlTableDataset mySqlTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mySqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.PostgreSqlTableDataset postgreSqlTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(postgreSqlTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(postgreSqlTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.SnowflakeDataset snowflakeDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(snowflakeDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(snowflakeDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.SqlServerTableDataset sqlServerTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(sqlServerTableDataset.SchemaTypePropertiesSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(sqlServerTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // File-format datasets skip the helper entirely. Their Location object goes straight
            // to the constructor overload that accepts it.
            case Azure.Analytics.Synapse.Artifacts.Models.DelimitedTextDataset delimitedTextDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(delimitedTextDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.ExcelDataset excelDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(excelDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.ParquetDataset parquetDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(parquetDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.JsonDataset jsonDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(jsonDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.BinaryDataset binaryDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(binaryDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.AvroDataset avroDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(avroDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.XmlDataset xmlDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(xmlDataset.Location, connectionDetails);
            case Azure.Analytics.Synapse.Artifacts.Models.OrcDataset orcDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(orcDataset.Location, connectionDetails);
            // The REST relative URL is read as JSON text. Any exception in the try block switches
            // the result to the dataset's AdditionalProperties.
            case Azure.Analytics.Synapse.Artifacts.Models.RestResourceDataset resourceDataset:
                try
                {
                    // If RelativeUrl is null, ToString throws here and the catch takes over. Text
                    // that is not JSON makes DeserializeObject throw in the same way.
                    dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject(resourceDataset.RelativeUrl.ToString());
                    // The result is resolved at run time through dynamic binding. For example,
                    // RelativeUrl text {"value":"items"} yields "items" as the source object.
                    // Member access that cannot bind, such as on a parsed number, throws and is
                    // caught below.
                    return new Models.AzureConnectionDetails.AzureSourceObjectDetails((string)obj.value, connectionDetails);
                }
                catch (Exception)
                {
                    // The fallback reads AdditionalProperties from the outer dataset variable, not
                    // the pattern variable. Both refer to the same object.
                    return new Models.AzureConnectionDetails.AzureSourceObjectDetails(dataset.AdditionalProperties,
                        connectionDetails);
                }
        }

        // Reached only for a dataset type missing from the list above, or for a null dataset.
        // Callers must expect null from this overload.
        return null;
    }
    
    /// <summary>
    /// Management SDK counterpart of the Synapse overload, with the same type order. Schema
    /// properties carry type-specific names such as AzureSqlTableDatasetSchema. Several table cases
    /// also try Table first and fall back to TableName. Unmatched types yield a result built from
    /// AdditionalProperties instead of null.
    /// </summary>
    public static Models.AzureConnectionDetails.AzureSourceObjectDetails GetSourceObjectDetails(
        Microsoft.Azure.Management.DataFactory.Models.Dataset dataset,
        Models.AzureConnectionDetails.IAzureConnectionDetails connectionDetails)
    {
        // The names start empty, and single-name cases never read or pass schema.
        var schema = string.Empty;
        var table = string.Empty;
        switch (dataset)
        {
            case Microsoft.Azure.Management.DataFactory.Models.AmazonRdsForSqlServerTableDataset
                    amazonRdsForSqlServerTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRdsForSqlServerTableDataset.AmazonRdsForSqlServerTableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRdsForSqlServerTableDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table,
                    connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AmazonRedshiftTableDataset amazonRedshiftTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRedshiftTableDataset.AmazonRedshiftTableDatasetSchema);
                // The null-coalescing operator prefers Table. If only TableName is set, for
                // example Table null and TableName "orders", then "orders" goes to the helper. If
                // both are set, Table wins.
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonRedshiftTableDataset.Table ?? amazonRedshiftTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AzureMariaDBTableDataset azureMariaDbTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureMariaDbTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AzureMySqlTableDataset azureMySqlTableDataset:
                // Same Table-then-TableName preference as the other table cases, but with no
                // schema, so the two-argument constructor is used.
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(
                    azureMySqlTableDataset.Table ?? azureMySqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AzurePostgreSqlTableDataset azurePostgreSqlTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azurePostgreSqlTableDataset.AzurePostgreSqlTableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azurePostgreSqlTableDataset.Table ?? azurePostgreSqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AzureSqlDWTableDataset azureSqlDwTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlDwTableDataset.AzureSqlDWTableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlDwTableDataset.Table ?? azureSqlDwTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AzureSqlMITableDataset azureSqlMiTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlMiTableDataset.AzureSqlMITableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlMiTableDataset.Table ?? azureSqlMiTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AzureSqlTableDataset azureSqlTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlTableDataset.AzureSqlTableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureSqlTableDataset.Table ?? azureSqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // Azure Table storage has only TableName, so the result carries no schema.
            case Microsoft.Azure.Management.DataFactory.Models.AzureTableDataset azureTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.Db2TableDataset db2TableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(db2TableDataset.Db2TableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(db2TableDataset.Table ?? db2TableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // MariaDB and MySQL on this SDK read TableName only. AzureMySqlTableDataset above is
            // the one MySQL-family case with a Table fallback.
            case Microsoft.Azure.Management.DataFactory.Models.MariaDBTableDataset mariaDbTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mariaDbTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            // Collection names stand in for the table, as in the Synapse overload.
            case Microsoft.Azure.Management.DataFactory.Models.MongoDbAtlasCollectionDataset mongoDbAtlasCollectionDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mongoDbAtlasCollectionDataset.Collection);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.MongoDbCollectionDataset mongoDbCollectionDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mongoDbCollectionDataset.CollectionName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.MongoDbV2CollectionDataset mongoDbV2CollectionDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mongoDbV2CollectionDataset.Collection);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.MySqlTableDataset mySqlTableDataset:
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(mySqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(table, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.PostgreSqlTableDataset postgreSqlTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(postgreSqlTableDataset.PostgreSqlTableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(postgreSqlTableDataset.Table ?? postgreSqlTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // Snowflake reads Table only, with no TableName fallback.
            case Microsoft.Azure.Management.DataFactory.Models.SnowflakeDataset snowflakeDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(snowflakeDataset.SnowflakeDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(snowflakeDataset.Table);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // SQL Server on this SDK follows the common pattern: a type-specific schema property,
            // then Table ?? TableName.
            case Microsoft.Azure.Management.DataFactory.Models.SqlServerTableDataset sqlServerTableDataset:
                schema = ExpressionsHelper.GetPropertyValueFromDatasetProperties(sqlServerTableDataset.SqlServerTableDatasetSchema);
                table = ExpressionsHelper.GetPropertyValueFromDatasetProperties(
                    sqlServerTableDataset.Table ?? sqlServerTableDataset.TableName);
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(schema, table, connectionDetails);
            // The file-format cases pass Location unresolved to the constructor overload that
            // takes a location object.
            case Microsoft.Azure.Management.DataFactory.Models.DelimitedTextDataset delimitedTextDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(delimitedTextDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.ExcelDataset excelDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(excelDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.ParquetDataset parquetDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(parquetDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.JsonDataset jsonDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(jsonDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.BinaryDataset binaryDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(binaryDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.AvroDataset avroDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(avroDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.XmlDataset xmlDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(xmlDataset.Location, connectionDetails);
            case Microsoft.Azure.Management.DataFactory.Models.OrcDataset orcDataset:
                return new Models.AzureConnectionDetails.AzureSourceObjectDetails(orcDataset.Location, connectionDetails);
            // REST parsing is delegated to TryGetRestSourceObjectDetails. AdditionalProperties is
            // passed along so the helper can build its own fallback.
            case Microsoft.Azure.Management.DataFactory.Models.RestResourceDataset restResourceDataset:
                return TryGetRestSourceObjectDetails(restResourceDataset.RelativeUrl, connectionDetails, dataset.AdditionalProperties);
        }

        // Every unmatched Data Factory dataset type ends here, described by its
        // AdditionalProperties dictionary instead of a named object.
        return new Models.AzureConnectionDetails.AzureSourceObjectDetails(dataset.AdditionalProperties,
            connectionDetails);
    }

    /// <summary>
    /// Builds REST source details from the relative URL's JSON text, read into Models.UrlObject.
    /// Whenever the URL is missing or cannot be read, it falls back to the supplied additional
    /// properties. It never returns null itself.
    /// </summary>
    private static Models.AzureConnectionDetails.AzureSourceObjectDetails TryGetRestSourceObjectDetails(object relativeUrl,
        Models.AzureConnectionDetails.IAzureConnectionDetails connectionDetails,
        IDictionary<string, object> additionalProperties)
    {
        // Checking for null first keeps a null relative URL out of the try block, so a missing URL
        // takes the fallback without raising and catching an exception.
        if (relativeUrl == null)
        {
            return new Models.AzureConnectionDetails.AzureSourceObjectDetails(
                additionalProperties,
                connectionDetails);
        }

        // The typed deserialization replaces the dynamic access used in the Synapse overload.
        // Failures still end in the same AdditionalProperties fallback.
        try
        {
            // Newtonsoft maps JSON keys to properties case-insensitively by default, so a
            // lowercase value key fills Value. The JSON text null deserializes to a null object,
            // and reading Value then throws into the catch.
            return new Models.AzureConnectionDetails.AzureSourceObjectDetails(
                Newtonsoft.Json.JsonConvert
                    .DeserializeObject<Models.UrlObject>(relativeUrl.ToString()).Value, connectionDetails);
        }
        catch
        {
            // The catch has no exception type, so any failure while parsing or reading Value lands
            // here, including malformed JSON and a null result.
            return new Models.AzureConnectionDetails.AzureSourceObjectDetails(
                additionalProperties,
                connectionDetails);
        }
    }
}
