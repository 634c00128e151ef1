/*
 * Holds, as fixed data, how Amazon Redshift entity types from an external catalog map onto
 * Brivitro object types and fields. GetModel returns thirteen CatalogModel entries. Each entry
 * pairs an external type name and GUID with an ObjectType and with one of the private attribute
 * lists below. Each attribute list pairs catalog attribute names with Brivitro field names, and
 * every attribute entry uses the Catalog origin. Nothing is cached or shared between calls: every
 * call to GetModel and every read of an attribute property builds new objects. A caller may
 * therefore modify what it receives without changing what later calls return.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel for the Amazon Redshift service type. The class has no
    /// fields and no instance state, so every instance yields the same content and instances are
    /// interchangeable. All data lives in GetModel and in the static attribute properties; the only
    /// link between them is that GetModel reads each property once while building its entries.
    /// </summary>
    internal class AmazonRedshiftModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns aws_redshift_database, which is the ExternalName of the entry that GetModel maps
        /// to ObjectType.Database. The two strings are written separately, so renaming that entry's
        /// ExternalName without changing this value leaves MainObjectTypeCode naming no entry in
        /// the list. The value is a constant, read fresh on each access.
        /// </summary>
        public string MainObjectTypeCode => "aws_redshift_database";

        /// <summary>
        /// Builds the result with a target-typed new() collection initializer, so each call returns
        /// a new List holding new CatalogModel objects. Every one of the thirteen entries sets
        /// ExternalServiceType to Amazon Redshift and IsImported to true. Entries differ only in
        /// ExternalName, ExternalTypeGuid, ObjectTypeValue and AttributesMapping. Each ExternalName
        /// and each GUID appears once, and entries follow the order written here rather than any
        /// grouping by object type. Each AttributesMapping read runs that property's getter, so the
        /// lists inside different calls' results are distinct objects too.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            return new()
            {
                new CatalogModel
                {
                    // The GUID strings are kept verbatim, and each entry's GUID, ExternalName and
                    // AttributesMapping are written side by side, so any edit to one entry has to
                    // keep all three consistent. ObjectType.Column is used by four entries: table
                    // column, unique constraint, view column and foreign key. ObjectTypeValue
                    // alone therefore does not pick out an entry; ExternalName and
                    // ExternalTypeGuid do. The parameter dataset entry here maps to
                    // ObjectType.Package, while the separate parameter entry at the end maps to
                    // ObjectType.Parameter.
                    ExternalTypeGuid = "20b32895-c24e-0b60-c06d-43bbce006985",
                    ExternalName = "aws_redshift_parameter_dataset",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftParameterDatasetAttributes,
                    ObjectTypeValue = ObjectType.Package
                },new CatalogModel
                {
                    ExternalTypeGuid = "366bb7cf-9d4d-508f-d3f6-2017fce22a37",
                    ExternalName = "aws_redshift_table_column",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftTableColumnAttributes,
                    ObjectTypeValue = ObjectType.Column
                },new CatalogModel
                {
                    ExternalTypeGuid = "2b75761b-1422-6ddb-d952-f695ffe38a93",
                    ExternalName = "aws_redshift_stored_procedure",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftStoredProcedureAttributes,
                    ObjectTypeValue = ObjectType.StoredProcedure
                },new CatalogModel
                {
                    ExternalTypeGuid = "3a2cd751-d407-0732-9a70-7e0a41b65797",
                    ExternalName = "aws_redshift_database",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftDatabaseAttributes,
                    ObjectTypeValue = ObjectType.Database
                },new CatalogModel
                {
                    ExternalTypeGuid = "52800295-1974-57b5-d09a-acbe5466646e",
                    ExternalName = "aws_redshift_unique_constraint",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftUniqueConstraintAttributes,
                    ObjectTypeValue = ObjectType.Column
                },new CatalogModel
                {
                    ExternalTypeGuid = "ea79b015-874e-04fd-51e5-4836fc2c58b7",
                    ExternalName = "aws_redshift_server",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftServerAttributes,
                    ObjectTypeValue = ObjectType.Server
                },new CatalogModel
                {
                    ExternalTypeGuid = "200b7614-f248-7ca7-127d-585877685c61",
                    ExternalName = "aws_redshift_table",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftTableAttributes,
                    ObjectTypeValue = ObjectType.Table
                },new CatalogModel
                {
                    ExternalTypeGuid = "101248af-3308-5229-942b-6ff7795cb4e2",
                    ExternalName = "aws_redshift_view_column",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftViewColumnAttributes,
                    ObjectTypeValue = ObjectType.Column
                },

                new CatalogModel
                {
                    ExternalTypeGuid = "166b4fa0-7227-6d4d-242e-dac515950f16",
                    ExternalName = "aws_redshift_function",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftFunctionAttributes,
                    ObjectTypeValue = ObjectType.Function
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3e6efb38-645c-8499-52a3-dea4aaa69f40",
                    ExternalName = "aws_redshift_foreign_key",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftForeignKeyAttributes,
                    ObjectTypeValue = ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6a179114-1943-8efc-3575-a9f538bc39a2",
                    ExternalName = "aws_redshift_schema",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftSchemaAttributes,
                    ObjectTypeValue = ObjectType.Schema
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "46b94a4e-7b72-ff0e-3079-e5da48eb5be4",
                    ExternalName = "aws_redshift_view",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftViewAttributes,
                    ObjectTypeValue = ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "59cdd7fe-2e3d-0421-b333-3837e1d63d58",
                    ExternalName = "aws_redshift_parameter",
                    ExternalServiceType = "Amazon Redshift",
                    IsImported = true,
                    AttributesMapping = AwsRedshiftParameterAttributes,
                    ObjectTypeValue = ObjectType.Parameter
                }
            };
        }

        /// <summary>
        /// Expression-bodied property, so each read allocates a new list, and GetModel reads it
        /// once per call. The list holds the eight-entry set that nine of the thirteen lists repeat
        /// exactly: description to Description, displayName to Title, then name, owner,
        /// qualifiedName, replicatedFrom, replicatedTo and userDescription, which give no field
        /// name. In every list the entries run in alphabetical order of ExternalAttribute. Each
        /// list declares its own copy, so changing where description or displayName maps means
        /// editing all thirteen lists.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftParameterDatasetAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };

        /// <summary>
        /// Table column mapping, with fourteen entries, the longest list here. Beyond the base
        /// eight it maps dataType to Datatype, isNull to Nullable and length to DataLength. It also
        /// lists distributionKey, scale and sortKeyPosition with no field name. Of the four entries
        /// typed as ObjectType.Column, only this one and the view column list carry data type,
        /// nullability and length. The unique constraint and foreign key entries use the base eight
        /// alone.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftTableColumnAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "Datatype",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "distributionKey", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "isNull", BrivitroField = "Nullable",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "DataLength",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "sortKeyPosition", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };

        /// <summary>
        /// Stored procedure mapping: exactly the base eight entries, identical to the function
        /// list. It has no entry for parameters or return types. Redshift parameters are described
        /// by their own catalog entry, which uses AwsRedshiftParameterAttributes, so data type and
        /// default value mappings for procedures live there and not here.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftStoredProcedureAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };

        /// <summary>
        /// Database mapping: the base eight entries, with no database-specific attributes. This is
        /// the list attached to the aws_redshift_database entry, the type named by
        /// MainObjectTypeCode. Adding an attribute here affects only that entry, because each
        /// property builds its own list.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftDatabaseAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };

        /// <summary>
        /// Unique constraint mapping: the base eight entries only. The entry that uses this list is
        /// typed as ObjectType.Column, yet the list has no dataType, isNull or length entry.
        /// Objects of this type therefore get no Datatype, Nullable or DataLength value from this
        /// mapping, unlike table and view columns.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftUniqueConstraintAttributes => new()
        {

           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
        /// <summary>
        /// Server mapping: the base eight entries only, with no host or connection attributes
        /// listed. It belongs to the aws_redshift_server entry, the only one typed as
        /// ObjectType.Server. As with every property here, each read builds a new list.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftServerAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
        
        /// <summary>
        /// Table mapping, with ten entries. It adds distributionStyle and sortKeyStyle to the base
        /// eight, both without a field name, and both sit in their alphabetical places. The
        /// column-level counterparts, distributionKey and sortKeyPosition, appear only in the table
        /// column list, so table-level and column-level distribution and sort details are kept in
        /// separate lists.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftTableAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "distributionStyle", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "sortKeyStyle", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
        
        /// <summary>
        /// View column mapping, with twelve entries: the table column list minus distributionKey
        /// and sortKeyPosition. It repeats the dataType to Datatype, isNull to Nullable and length
        /// to DataLength pairs from that list rather than sharing them. A change to any column
        /// field mapping therefore has to be made in both lists for table and view columns to stay
        /// alike.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftViewColumnAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "Datatype",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "isNull", BrivitroField = "Nullable",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "DataLength",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
           new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };

          /// <summary>
          /// Function mapping: the base eight entries, identical in content and order to the stored
          /// procedure list. It is attached to the aws_redshift_function entry, typed as
          /// ObjectType.Function. Function arguments get no attributes here; only the separate
          /// parameter entry describes parameter details.
          /// </summary>
          private static List<CatalogAttributesModel> AwsRedshiftFunctionAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
        
         /// <summary>
         /// Foreign key mapping: the base eight entries only. It lists no attribute naming the
         /// referenced table or column, so that information is not carried by these mappings. Like
         /// unique constraints, foreign keys are typed as ObjectType.Column but receive no data
         /// type, nullability or length mapping.
         /// </summary>
         private static List<CatalogAttributesModel> AwsRedshiftForeignKeyAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
        
        /// <summary>
        /// Schema mapping: the base eight entries, with no schema-specific attributes. It is
        /// attached to the aws_redshift_schema entry, typed as ObjectType.Schema. Its content and
        /// order match the database and server lists exactly.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftSchemaAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
        /// <summary>
        /// View mapping: the base eight entries only. View columns get their own longer list under
        /// the aws_redshift_view_column entry, so column detail is attached per column rather than
        /// to the view itself.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftViewAttributes => new()
        {
           new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };

        /// <summary>
        /// Parameter mapping, with thirteen entries. It is the only list that maps defaultValue,
        /// sending it to DefaultValue, and the only one that lists direction, with no field name.
        /// It shares dataType to Datatype, length to DataLength and a scale entry with the column
        /// lists but has no isNull, so Nullable is never mapped for parameters. Entries stay in
        /// alphabetical order, which places defaultValue and direction among the base attributes
        /// rather than at the end.
        /// </summary>
        private static List<CatalogAttributesModel> AwsRedshiftParameterAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "Datatype",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "defaultValue",
                BrivitroField = "DefaultValue", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description",
                AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "direction", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },            
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "DataLength",  AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Catalog},
        };
    }
}
