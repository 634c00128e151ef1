/*
 * Holds, as hard-coded data, how nine kinds of external "hive" catalog object relate to the
 * application's object types and fields. GetModel returns one CatalogModel per external type. Each
 * carries a type GUID, an external name, the service type, an imported flag, a target
 * ObjectTypeValue and an attribute list taken from one of the private static properties below.
 * Those properties have => bodies, so every read builds a new list, and each GetModel call returns
 * freshly built objects with no state shared between calls. MainObjectTypeCode names one of the
 * nine external types. Nothing here reads input, branches or throws.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models {
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly. It has no
    /// fields and no constructor logic, so every instance returns equal data and instances can be
    /// created freely or reused. Its public members are MainObjectTypeCode and GetModel. Everything
    /// else is private static data used to fill GetModel's result.
    /// </summary>
    class HiveModel : Interfaces.ICatalogServiceModel {
        /// <summary>
        /// Returns the same string as the ExternalName of the GetModel entry whose ObjectTypeValue
        /// is Database. Nothing in this class links the two, so renaming that entry's ExternalName
        /// without changing this literal leaves them different. The property has a =&gt; body and
        /// yields the literal on each read.
        /// </summary>
        public string MainObjectTypeCode => "hive_db";

        /// <summary>
        /// Each call allocates a new list of nine CatalogModel objects, each filled by an object
        /// initializer. Every AttributesMapping value reads a static property that allocates its
        /// own list. One call therefore builds nine attribute lists holding 111
        /// CatalogAttributesModel objects in total: 17 for table, 10 for column, 7 for each DDL
        /// type, 19 for process, 11 for column lineage, 15 for process execution, 12 for database
        /// and 13 for storage description. Callers may add, remove or edit entries in the result
        /// without changing what later calls return.
        /// </summary>
        public List<CatalogModel> GetModel()
            => new() {
                new CatalogModel() {
                    // Every entry sets ExternalServiceType to "hive" and has its own GUID string
                    // and ExternalName. ObjectTypeValue is not unique across entries. DdlScript is
                    // used by hive_db_ddl and hive_table_ddl, Process by hive_process and
                    // hive_process_execution, and TableColumn by hive_column and
                    // hive_column_lineage. For those pairs, only the GUID or the name tells them
                    // apart. IsImported is true for seven of the nine entries and false for
                    // hive_column_lineage and hive_process_execution. hive_storagedesc maps to
                    // Folder.
                    ExternalTypeGuid = "bbdf57c7-4d3a-4445-8bc3-d33d96cbd512",
                    ExternalName = "hive_table",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel() {
                    ExternalTypeGuid = "1df66ec4-c21b-4340-bc0b-950d925c489a",
                    ExternalName = "hive_column",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableColumn
                },
                new CatalogModel() {
                    ExternalTypeGuid = "968a6005-c3ee-4d30-ab6e-7f8f49cf8dcb",
                    ExternalName = "hive_db_ddl",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveDbDdlAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DdlScript
                },
                new CatalogModel() {
                    ExternalTypeGuid = "627ee50b-f360-4bf0-8646-572b2db79f61",
                    ExternalName = "hive_process",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveProcessAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
                },
                new CatalogModel() {
                    ExternalTypeGuid = "1967440c-c488-4692-8251-f754be0010ea",
                    ExternalName = "hive_table_ddl",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveTableDdlAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DdlScript
                },
                new CatalogModel() {
                    ExternalTypeGuid = "752b3663-0480-454e-8fa0-7a70ef54a3cc",
                    ExternalName = "hive_column_lineage",
                    ExternalServiceType = "hive",
                    IsImported = false,
                    AttributesMapping = HiveColumnLineageAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TableColumn
                },
                new CatalogModel() {
                    ExternalTypeGuid = "3bfcae43-c9b5-4cf8-a3f3-23cd0acd074c",
                    ExternalName = "hive_process_execution",
                    ExternalServiceType = "hive",
                    IsImported = false,
                    AttributesMapping = HiveProcessExecutionAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
                },
                new CatalogModel() {
                    ExternalTypeGuid = "d5ec98ff-441b-4a8b-8f57-42606bd3f771",
                    ExternalName = "hive_db",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveDbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel() {
                    ExternalTypeGuid = "74c2db8d-2bd9-47c6-a420-e017f1481619",
                    ExternalName = "hive_storagedesc",
                    ExternalServiceType = "hive",
                    IsImported = true,
                    AttributesMapping = HiveStoragedescAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
                }
            };

        /// <summary>
        /// Attribute list for the hive_table entry (ObjectTypeValue Table), with 17 entries. Like
        /// every list in this class, it is built anew on each read, because the property has a
        /// =&gt; body rather than a stored initializer. Every entry uses
        /// CatalogAttributeOriginEnum.Catalog as its origin. Only two entries name a BrivitroField:
        /// description maps to Description and displayName maps to Title. The other fifteen carry
        /// an empty BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> HiveTableAttributes
            => new() {
                new CatalogAttributesModel() {
                    // Every list in this class follows one layout: type-specific names first, then
                    // a shared tail. Here the table-specific names run from createTime through
                    // temporary. The seven names description, owner, displayName, userDescription,
                    // qualifiedName, replicatedFrom and replicatedTo end this list. They also end
                    // the column, process, column lineage, process execution and database lists.
                    // The two DDL lists and the storage description list end with only the last
                    // three. As a result, qualifiedName, replicatedFrom and replicatedTo appear in
                    // all nine lists.
                    ExternalAttribute = "createTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "lastAccessTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "retention",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "aliases",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "parameters",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "viewOriginalText",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "viewExpandedText",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "tableType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "temporary",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_column entry (ObjectTypeValue TableColumn), with 10 entries:
        /// type, comment and position, followed by the seven-name shared tail. As in the table
        /// list, description maps to Description and displayName maps to Title. The other eight
        /// entries carry an empty BrivitroField, and all ten use the Catalog origin.
        /// </summary>
        private static List<CatalogAttributesModel> HiveColumnAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // The three column-specific names come first. The name comment also appears in
                    // the table list, but each property builds its own CatalogAttributesModel
                    // objects. Changing the comment entry here therefore has no effect on the
                    // table entry, and the reverse also holds.
                    ExternalAttribute = "type",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "comment",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "position",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_db_ddl entry (ObjectTypeValue DdlScript), with 7 entries.
        /// Its names, BrivitroFields, origins and order match HiveTableDdlAttributes exactly. The
        /// two are written out separately, so keeping both DDL types alike means repeating any edit
        /// in the other list. It contains neither description nor displayName, so it pairs nothing
        /// with Description or Title.
        /// </summary>
        private static List<CatalogAttributesModel> HiveDbDdlAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // queryText is this list's only entry with a named BrivitroField, Definition.
                    // The same pairing appears in the process, table DDL and process execution
                    // lists. Every list that contains queryText maps it to Definition, and no
                    // other external name maps there. The remaining six entries here carry an
                    // empty BrivitroField.
                    ExternalAttribute = "queryText",
                    BrivitroField = "Definition",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "execTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "serviceType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_process entry (ObjectTypeValue Process), the longest in the
        /// class with 19 entries. The process-specific names are startTime, endTime, userName and
        /// operationType, then queryText, queryPlan, queryId and recentQueries. These are followed
        /// by clusterName, queryGraph, inputs and outputs, and then the seven-name shared tail.
        /// Three entries name a field: queryText to Definition, description to Description and
        /// displayName to Title.
        /// </summary>
        private static List<CatalogAttributesModel> HiveProcessAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // Compared with HiveProcessExecutionAttributes, both lists share startTime,
                    // endTime, userName, queryText, queryPlan, queryId and queryGraph. Only this
                    // list adds operationType, recentQueries, clusterName, inputs and outputs.
                    // Only the execution list adds hostName. The query names also appear in a
                    // different order in the two lists. Because the two Process entries in
                    // GetModel use these separate lists, a name added to one list is not seen for
                    // the other entry.
                    ExternalAttribute = "startTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "endTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "operationType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryText",
                    BrivitroField = "Definition",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryPlan",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "recentQueries",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "clusterName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryGraph",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_table_ddl entry (ObjectTypeValue DdlScript), with 7 entries.
        /// It is identical in content and order to HiveDbDdlAttributes but is built from its own
        /// objects on each read. As in that list, queryText is the only entry with a named
        /// BrivitroField, Definition.
        /// </summary>
        private static List<CatalogAttributesModel> HiveTableDdlAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // The entries run queryText, execTime, userName and serviceType, then the
                    // three-name tail qualifiedName, replicatedFrom and replicatedTo. serviceType
                    // here is an external attribute name held as a string. It is separate from the
                    // ExternalServiceType property, which GetModel sets to "hive" on each
                    // CatalogModel.
                    ExternalAttribute = "queryText",
                    BrivitroField = "Definition",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "execTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "serviceType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_column_lineage entry (ObjectTypeValue TableColumn,
        /// IsImported false), with 11 entries: four lineage-specific names followed by the
        /// seven-name shared tail. description maps to Description and displayName maps to Title.
        /// All other entries carry an empty BrivitroField, and every entry uses the Catalog origin.
        /// </summary>
        private static List<CatalogAttributesModel> HiveColumnLineageAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // This entry shares its TableColumn object type with the hive_column entry,
                    // yet the two lists have only the shared tail in common. Column-side names
                    // such as type and position do not appear here. The inputs and outputs names
                    // here also occur in HiveProcessAttributes. Each list holds its own objects,
                    // so editing them here leaves the process list as it is.
                    ExternalAttribute = "depenendencyType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "expression",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_process_execution entry (ObjectTypeValue Process, IsImported
        /// false), with 15 entries. There are eight execution-specific names, ending with hostName,
        /// then the seven-name shared tail. Three entries name a field: queryText to Definition,
        /// description to Description and displayName to Title.
        /// </summary>
        private static List<CatalogAttributesModel> HiveProcessExecutionAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // The timing and user names lead, as in the process list. After queryText, the
                    // query names follow the order queryGraph, queryId, queryPlan. The process
                    // list instead has queryPlan and queryId before recentQueries and places
                    // queryGraph later. Code that only reads names is unaffected by this, but
                    // positional comparison of the two lists would not line up.
                    ExternalAttribute = "startTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "endTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryText",
                    BrivitroField = "Definition",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryGraph",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryId",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "queryPlan",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "hostName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_db entry (ObjectTypeValue Database), with 12 entries. That
        /// entry's ExternalName equals MainObjectTypeCode. There are five database-specific names,
        /// clusterName, location, parameters, ownerType and managedLocation, followed by the
        /// seven-name shared tail. description maps to Description and displayName maps to Title.
        /// </summary>
        private static List<CatalogAttributesModel> HiveDbAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // Several names here recur elsewhere. clusterName also appears in the process
                    // list. location also appears in the storage description list. parameters
                    // appears in the table and storage description lists as well. Each occurrence
                    // is a separate object in a separate list, so a change to BrivitroField or
                    // origin here is not reflected in those other lists.
                    ExternalAttribute = "clusterName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "location",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "parameters",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "ownerType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "managedLocation",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "description",
                    BrivitroField = "Description",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "displayName",
                    BrivitroField = "Title",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };

        /// <summary>
        /// Attribute list for the hive_storagedesc entry (ObjectTypeValue Folder), with 13 entries.
        /// It is the only list in the class in which no entry names a BrivitroField. All thirteen
        /// carry an empty one, because the list has no description, displayName or queryText entry.
        /// Every entry still uses the Catalog origin.
        /// </summary>
        private static List<CatalogAttributesModel> HiveStoragedescAttributes
                    => new() {
                new CatalogAttributesModel() {
                    // Ten storage-layout names come first: location, inputFormat, outputFormat,
                    // compressed, numBuckets, serdeInfo, bucketCols, sortCols, parameters and
                    // storedAsSubDirectories. They are followed by the three-name tail
                    // qualifiedName, replicatedFrom and replicatedTo, which this list shares with
                    // the two DDL lists rather than the longer seven-name tail.
                    ExternalAttribute = "location",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "inputFormat",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "outputFormat",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "compressed",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "numBuckets",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "serdeInfo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "bucketCols",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "sortCols",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "parameters",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "storedAsSubDirectories",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                },
                new CatalogAttributesModel() {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Catalog
                }
            };
    }
}
