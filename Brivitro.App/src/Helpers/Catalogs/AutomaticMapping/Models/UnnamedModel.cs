/*
 * Declares the built-in mapping for the catalog service type "Unnamed": seven external object
 * kinds, each with a fixed type GUID, an external name, an internal ObjectType and its list of
 * native attributes. GetModel assembles the seven CatalogModel entries and fills each
 * AttributesMapping by reading one private static property, whose getter constructs a new
 * attribute list. Nothing is cached and no field holds state, so calls may come in any order and
 * each call yields objects owned solely by its caller. Every attribute entry has an empty
 * BrivitroField and the Native origin, and every list ends with the same seven common names.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with no fields and no constructor logic, so every instance
    /// behaves identically and its two members can be read any number of times without side
    /// effects. All data lives in literals inside GetModel and the static getters below, so editing
    /// those literals is the only way to change what this model reports.
    /// </summary>
    internal class UnnamedModel : ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied, so it is evaluated on every read and returns an empty string each
        /// time; nothing in this class reads it back, so what an empty code means is decided by the
        /// code that consumes ICatalogServiceModel.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds and returns a new list on each call, so a caller may add, remove or edit entries
        /// without affecting later calls or other callers. Each of the seven entries gets its
        /// attributes from a getter read at that moment, so two calls share no CatalogModel and no
        /// attribute list. One call allocates 7 models and 80 attribute entries: 14 + 14 + 9 + 11 +
        /// 9 + 7 + 16.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Entries appear in this order: Table, LoadProcessExecution, DB, StorageDesc, Column,
            // View, LoadProcess, which is the order callers iterate. Table and StorageDesc both
            // set ObjectTypeValue to ObjectType.Table, so a lookup keyed only on ObjectTypeValue
            // finds two matches, Table with 14 attributes and StorageDesc with 11;
            // ExternalTypeGuid or ExternalName tell them apart.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // Each of the seven ExternalTypeGuid strings is distinct and written as a
                    // literal, so it is the same on every call; changing one changes the
                    // identifier this kind carries. ExternalServiceType is "Unnamed" and
                    // IsImported is true on all seven entries. Apart from StorageDesc, "DB" is the
                    // only ExternalName that differs from its ObjectTypeValue member, which is
                    // Database.
                    ExternalTypeGuid = "81e10a35-b5d5-4ea2-828e-4559dc6ac6c5",
                    ExternalName = "Table",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = TableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "be2cd65d-bd7e-4726-8c74-63468c4d3e7d",
                    ExternalName = "LoadProcessExecution",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = LoadprocessexecutionAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.LoadProcessExecution
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0afbea94-90b4-4b86-bb33-41c0279b214c",
                    ExternalName = "DB",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = DbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "343164fe-574d-4574-b1d1-1c90cf02d8f2",
                    ExternalName = "StorageDesc",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = StoragedescAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b8be3655-15f6-4522-bdbc-9e3588c3f9c0",
                    ExternalName = "Column",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = ColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c55bd55d-b0e7-42c8-aec3-5d56d0446964",
                    ExternalName = "View",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = ViewAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "03b4bfd4-94b9-48ea-9d73-6823df87c207",
                    ExternalName = "LoadProcess",
                    ExternalServiceType = "Unnamed",
                    IsImported = true,
                    AttributesMapping = LoadprocessAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.LoadProcess
                }
            };
        }

        /// <summary>
        /// Native attributes of the Table kind: 14 entries. That is seven table-specific names
        /// followed by the seven names shared by every kind in this model, from description through
        /// replicatedTo. The view text attributes are also listed here, not on View, so a table
        /// entry can carry them. Every BrivitroField is empty, so none of these attributes is bound
        /// to a documentation field by default. The getter builds a fresh list on every access, so
        /// adding or editing an entry in a returned list never changes the defaults.
        /// </summary>
        private static List<CatalogAttributesModel> TableAttributes
        {
            // Private and static; within this class GetModel is its only reader, once per call,
            // for the Table entry.
            get
            {
                // The seven table-specific names come first, createTime through temporary, then
                // the common tail. A new table-specific attribute placed before description keeps
                // that split, so the last seven entries still match the ending of every other
                // list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // createTime also appears in DbAttributes, and the two load process lists
                        // share seven names, so one external name can belong to more than one
                        // kind; each list still holds its own separate entry objects.
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "lastAccessTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "retention",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "viewOriginalText",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "viewExpandedText",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "tableType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "temporary",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
        /// <summary>
        /// Native attributes of the load process execution kind: 14 entries, namely userName,
        /// startTime, endTime, queryText, queryPlan, queryId and queryGraph, then the seven common
        /// names. The first seven match the opening of LoadprocessAttributes in the same order;
        /// that list adds inputs and outputs, giving 7 + 2 + 7 = 16 against 14 here. Like every
        /// getter here it constructs a new list on each read, so callers may modify what they
        /// receive.
        /// </summary>
        private static List<CatalogAttributesModel> LoadprocessexecutionAttributes
        {
            // Takes no input and reads no state, so the result depends only on the literals below.
            get
            {
                // Every entry sets ExternalAttribute, BrivitroField and AttributeOrigin
                // explicitly; BrivitroField is the empty string rather than null, and
                // AttributeOrigin is Native throughout.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // userName through queryGraph are the run-specific names; anything added
                        // for executions only goes before description so the common tail stays
                        // last.
                        ExternalAttribute = "userName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "startTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "endTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryText",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryPlan",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryId",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryGraph",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
        /// <summary>
        /// Native attributes of the database kind: nine entries. These are locationUri and
        /// createTime followed by the shared tail of seven. All BrivitroField values are empty, and
        /// every entry has a Native origin.
        /// </summary>
        private static List<CatalogAttributesModel> DbAttributes
        {
            // Builds a new list on every read, like the other getters, so a caller can edit these
            // nine entries without changing what the next GetModel call returns.
            get
            {
                // Of the seven kinds, only this one and TableAttributes contain createTime; here
                // it follows locationUri instead of opening the list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // locationUri here and location in StoragedescAttributes are different
                        // strings, so each is reported only under its own kind.
                        ExternalAttribute = "locationUri",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
        /// <summary>
        /// Native attributes of the StorageDesc kind: 11 entries, namely location, inputFormat,
        /// outputFormat and compressed, then the seven common names. GetModel files this list under
        /// ObjectType.Table, beside TableAttributes; none of these four names appears in the Table
        /// list, so together the two lists carry 7 + 4 = 11 distinct specific names plus the common
        /// seven twice.
        /// </summary>
        private static List<CatalogAttributesModel> StoragedescAttributes
        {
            // Constructs a new list on each read; nothing is cached in a field.
            get
            {
                // The four storage names come first, then the common tail in its fixed order,
                // description to replicatedTo.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // Like every entry in this model, this one holds only a name, an empty
                        // BrivitroField and its origin; no value or data type for the attribute is
                        // recorded here.
                        ExternalAttribute = "location",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputFormat",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputFormat",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "compressed",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
        /// <summary>
        /// Native attributes of the Column kind: nine entries, dataType and comment followed by the
        /// seven common names. comment, description and userDescription are three separate entries
        /// with distinct names, so each is listed on its own and none replaces another. Each read
        /// returns a new list.
        /// </summary>
        private static List<CatalogAttributesModel> ColumnAttributes
        {
            // Static and stateless; GetModel reads it once per call for the Column entry.
            get
            {
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // dataType and comment lead the list; a further column-only name placed
                        // before description keeps the shared tail as the final seven entries,
                        // giving two plus seven for the count of nine.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "comment",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
        /// <summary>
        /// Native attributes of the View kind: seven entries, exactly the common names with nothing
        /// view-specific, which makes it the smallest list here. It shows the tail every other
        /// getter ends with: description, owner, displayName, userDescription, qualifiedName,
        /// replicatedFrom, replicatedTo.
        /// </summary>
        private static List<CatalogAttributesModel> ViewAttributes
        {
            // Rebuilt on each read, so editing the list GetModel places on the View entry leaves
            // later calls unchanged.
            get
            {
                // Because this list holds only the common names, a change to the common set has to
                // be repeated in all seven getters by hand; nothing here derives one list from
                // another.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description opens the common tail here, as it does after the specific
                        // names in every other list; in this getter the tail is the whole list.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
        /// <summary>
        /// Native attributes of the LoadProcess kind: 16 entries, the largest list here. It repeats
        /// the seven run names of LoadprocessexecutionAttributes in the same order, userName
        /// through queryGraph, then adds inputs and outputs, then the seven common names: 7 + 2 + 7
        /// = 16.
        /// </summary>
        private static List<CatalogAttributesModel> LoadprocessAttributes
        {
            // Stateless static getter; each read allocates sixteen new entries.
            get
            {
                // inputs and outputs are the only names present on this kind and absent from the
                // execution kind; the rest of the two lists is identical.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // Starts with the same seven names as the execution list; keeping both in
                        // step is manual, since each getter spells out its own entries.
                        ExternalAttribute = "userName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "startTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "endTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryText",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryPlan",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryId",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "queryGraph",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.Native
                    }
                };
            }
        }
    }
}
