/*
 * Describes 29 external types, all tagged with ExternalServiceType "Erwin", and pairs each one
 * with the attribute names to bring in for it, behind the ICatalogServiceModel contract. Control
 * runs one way. GetModel creates each CatalogModel, and while setting AttributesMapping it reads
 * one private static property. That property then builds the type's attribute list. No member
 * writes any state and nothing is cached, so calls need no set order and any number of calls
 * return equal content in separate objects. The only link between entries is a string match from
 * erwin_view_attribute's ParentExternalTypeGuid to erwin_view's ExternalTypeGuid, at list
 * positions 9 and 0.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System;
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Fixed catalog of external types for the Erwin service, exposed through ICatalogServiceModel.
    /// The class has no fields; everything it returns is built from literals on each access.
    /// </summary>
    class ErwinModel: ICatalogServiceModel
    {
        /// <summary>
        /// A constant; nothing in GetModel reads it.
        /// </summary>
        public string MainObjectTypeCode => "";
        /// <summary>
        /// Returns 29 entries, one per external type, all with ExternalServiceType "Erwin" and
        /// IsImported true. ObjectTypeValue repeats across entries, so it cannot lead back to a
        /// single type. Eight types map to Domain, four each to Column and ValidationRule, three
        /// each to Index and Diagram, and two each to Procedure and DefaultValue. Only
        /// ExternalTypeGuid and ExternalName differ on every entry.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each call builds a new list. Through the expression-bodied properties below it also
            // builds new attribute lists: 29 CatalogModel and 345 CatalogAttributesModel objects
            // per call. A caller that edits the result changes only its own copy, never what the
            // next call returns. A new type needs both an entry here and its own list property,
            // since a property not referenced here is never returned.
            var model = new List<CatalogModel>
            {
                new CatalogModel
                {
                    // erwin_view_attribute sets ParentExternalTypeGuid to this exact string. It is
                    // the only entry in GetModel with a parent. Changing this identifier without
                    // changing that one breaks the link between the two types.
                    ExternalTypeGuid = "7fc06ac4-8508-836e-485a-1406c0a69d08",
                    ExternalName = "erwin_view",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "51f980aa-6fcf-0c31-1b6d-a496c3950103",
                    ExternalName = "erwin_sequence",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinSequenceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Sequence,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f3bfbe4e-c872-282f-635a-6ed92955ec7b",
                    ExternalName = "erwin_er_diagram",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinErDiagramattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Diagram,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "390d3614-68c2-3711-4f3a-b329eb6bb926",
                    ExternalName = "erwin_validation_rule",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinValidationRuleattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ValidationRule,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9559838d-62d9-9da1-6b95-662e1cb07777",
                    ExternalName = "erwin_user_defined_property",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinUserDefinedPropertyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ee6cf4b8-3723-16a2-6067-560f47236025",
                    ExternalName = "erwin_domain",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinDomainattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "874851b0-d1e0-b220-8d82-81ad32576a52",
                    ExternalName = "erwin_schema",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinSchemaattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7e9ec136-a7f5-3fe6-6e3c-3040dde9e5c8",
                    ExternalName = "erwin_default_value",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinDefaultValueattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DefaultValue,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "41f388e4-1781-bab6-590e-a37643898d02",
                    ExternalName = "erwin_process",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinProcessattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3a047f08-58f0-e959-2a1d-641437efd55b",
                    ExternalName = "erwin_view_attribute",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinViewAttributeattributes,
					ParentExternalTypeGuid = "7fc06ac4-8508-836e-485a-1406c0a69d08",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "06b4b5e8-bf98-c427-cc7e-af6995062d87",
                    ExternalName = "erwin_subject_area",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinSubjectAreaattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4352acc1-6f2e-4f7d-54d8-8ae86b1480c0",
                    ExternalName = "erwin_synonym_source",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinSynonymSourceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SuppinfoStructure,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9aeab6ba-b4d5-c964-127a-712146ab31e4",
                    ExternalName = "erwin_valid_value",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinValidValueattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d886132c-8cdc-35b5-6915-27df76ba53a9",
                    ExternalName = "erwin_mart",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinMartattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1c0ebe1b-84f8-2be2-2c4e-f5411bca3e9c",
                    ExternalName = "erwin_index",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinIndexattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f044872a-ff99-8cb3-e4bc-328e18639350",
                    ExternalName = "erwin_entity",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinEntityattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ed3a812b-8504-8814-8fbc-595d4bd92df6",
                    ExternalName = "erwin_candidate_key",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinCandidateKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "cb9ab375-d1bf-2901-4c7c-2f7213a6f377",
                    ExternalName = "erwin_parameter",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinParameterattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DefaultValue,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "de0aec3c-45f8-93d7-e46b-367a974e0333",
                    ExternalName = "erwin_synonym",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinSynonymattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "947eac5c-cb87-9861-b3eb-3db8e8195e28",
                    ExternalName = "erwin_stored_procedure",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinStoredProcedureattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "858f9b7e-03b8-712d-1da9-62edb262ec3d",
                    ExternalName = "erwin_attribute",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinAttributeattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "41f9c038-6fe9-cacf-fa9f-edc17ff1ce98",
                    ExternalName = "erwin_relationship",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinRelationshipattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ValidationRule,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9def2e83-ce44-c4de-cc2c-a94746b0cec1",
                    ExternalName = "erwin_subtype_relationship",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinSubtypeRelationshipattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ValidationRule,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1b7fc5e0-3a31-4cbe-f2f2-57f387139e3d",
                    ExternalName = "erwin_trigger",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinTriggerattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Diagram,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8ea30f94-418a-4c44-10e3-f758d88a8f18",
                    ExternalName = "erwin_library",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinLibraryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "43b2432a-33f7-6c83-784b-ee57ec6cebf7",
                    ExternalName = "erwin_foreign_key",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinForeignKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Diagram,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7acab517-3945-1085-9924-accf554dfdc4",
                    ExternalName = "erwin_view_relationship",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinViewRelationshipattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ValidationRule,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "27b8c36e-6de5-feb8-13bb-f328b6907221",
                    ExternalName = "erwin_index_member",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinIndexMemberattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3aea063b-9559-7e42-3107-bc8515b7d123",
                    ExternalName = "erwin_model",
                    ExternalServiceType = "Erwin",
                    IsImported = true,
                    AttributesMapping = ErwinModelattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Domain,
                },
            };

            // Entries come back in the order written above, with erwin_view ahead of its child
            // erwin_view_attribute.
            return model;
        }
		
		/// <summary>
		/// Every list property here is expression-bodied, so each read builds a fresh list and two
		/// reads never return the same instance. All 28 non-empty lists contain the same eight
		/// names: description, displayName, name, owner, qualifiedName, replicatedFrom,
		/// replicatedTo and userDescription. Each list is kept in alphabetical order of
		/// ExternalAttribute, and no name repeats within a list. This one, for erwin_view, adds
		/// comment, generate and physicalName, 11 entries in all.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinViewattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// Across every entry in this file only ExternalAttribute varies. BrivitroField
					// holds the same value throughout and AttributeOrigin is always Custom, so
					// every name listed is brought in as a custom field.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_sequence, 19 entries, the longest list in the file. It holds the
		/// shared eight plus eleven more, covering the start, increment, minimum and maximum
		/// values, cycle, and the dataType, length and scale trio.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinSequenceattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_sequence is the only entry in GetModel mapped to ObjectTypeValue
					// Sequence. Five names here (cycle, incrementValue, maximumValue, minimumValue
					// and startValue) appear in no other list. The dataType, length and scale trio
					// also appears in exactly four other lists: ErwinDomainattributes,
					// ErwinViewAttributeattributes, ErwinParameterattributes and
					// ErwinAttributeattributes. Each is a separate literal, so editing the trio
					// here changes none of them. To keep the alphabetical order, a new name must
					// go in its sorted slot. For example, precision would sort between
					// physicalName at index 12 and qualifiedName, so it would take index 13, move
					// qualifiedName to 14 and raise the count to 20.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "cycle",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "dataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "incrementValue",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "length",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "maximumValue",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "minimumValue",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "scale",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "startValue",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_er_diagram, 10 entries: the shared eight plus designLevel and
		/// notation. Unlike most lists it has neither comment nor physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinErDiagramattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_er_diagram is one of three entries mapped to Diagram. The other two
					// are erwin_trigger with 15 names and erwin_foreign_key with 12, so the three
					// Diagram types bring in 10 + 15 + 12 = 37 mappings. The three lists share
					// only the eight common names, because designLevel is absent from the trigger
					// list and notation appears in no other list. designLevel is in 13 of the 28
					// non-empty lists. Here it sits at index 1, because description < designLevel
					// < displayName in sort order ("desc", "desi", "disp"). notation sits at index
					// 4, right after name ("na" before "no").
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "notation",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_validation_rule, 17 entries, with min, max, invert, text and type
		/// among them. It uses generateAs, a different external name from the generate found in
		/// other lists.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinValidationRuleattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_validation_rule is one of four entries mapped to ValidationRule,
					// together with erwin_relationship (12), erwin_subtype_relationship (11) and
					// erwin_view_relationship (10), for 17 + 12 + 11 + 10 = 50 mappings.
					// generateAs appears only here and in ErwinDefaultValueattributes. generate
					// appears in eight other lists, and no list holds both names. type is shared
					// with ErwinUserDefinedPropertyattributes and ErwinTriggerattributes, while
					// invert, max, min and text appear nowhere else. The sort puts max before min
					// ("ma" before "mi") and text before type ("te" before "ty"), which is why the
					// paired bounds do not read min then max.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generateAs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "invert",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "max",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "min",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "text",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "type",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_user_defined_property, 12 entries: the shared eight plus defaultValue,
		/// designLevel, scope and type. It has no comment or physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinUserDefinedPropertyattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_user_defined_property is mapped to Index, as are erwin_index (14
					// names) and erwin_index_member (9). The three Index types bring in 12 + 14 +
					// 9 = 35 mappings but share only the eight common names. defaultValue appears
					// only here and in ErwinParameterattributes, and scope appears nowhere else.
					// defaultValue comes first because "def" sorts before "des", which moves
					// description to index 1. scope at index 9 and type at index 10 sit between
					// replicatedTo and userDescription. A new name starting with "t" would go
					// before type only if it sorts below "type", for example "tag" at index 10.
					ExternalAttribute = "defaultValue",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "scope",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "type",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_domain, 16 entries. dataType, logicalDataType and userDataType appear
		/// side by side, and each becomes its own custom field.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinDomainattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_domain is one of eight entries mapped to Domain. The others are schema
					// (10), process (14), valid_value (9), mart (8), candidate_key (12), synonym
					// (11) and model (12), so the Domain group brings in 16 + 10 + 14 + 9 + 8 + 12
					// + 11 + 12 = 92 mappings. userDataType appears only here, and logicalDataType
					// appears here and in ErwinAttributeattributes. This list and
					// ErwinAttributeattributes both have 16 names and differ by one each way:
					// userDataType here, isNull there. userDataType sorts before userDescription
					// ("userDa" before "userDe"), so it takes index 14 and userDescription stays
					// last at index 15.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "dataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "length",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "logicalDataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "scale",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_schema, 10 entries: the shared eight plus comment and physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinSchemaattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_schema is mapped to Domain. All ten of these names also appear in
					// ErwinViewattributes and ErwinSynonymattributes, which add only generate at
					// index 3. This property builds its own list rather than reading either of
					// those, so the overlap holds only while all three literals are edited
					// together. comment is at index 0 here, as it is in 15 of the 16 lists that
					// carry it. The exception is ErwinIndexattributes, where clustered sorts ahead
					// of it. Every list that carries comment also carries physicalName.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_default_value, 13 entries. Its value entry uses the same external name
		/// as in ErwinValidValueattributes, though it belongs to a different type.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinDefaultValueattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_default_value and erwin_parameter are the two entries mapped to
					// DefaultValue, bringing in 13 + 13 = 26 mappings. Beyond the eight common
					// names the two lists share nothing: this one adds comment, designLevel,
					// generateAs, physicalName and value, and the other adds dataType,
					// defaultValue, direction, length and scale. value here and defaultValue there
					// are separate external names. value sorts after userDescription ("v" after
					// "u"), so it is last at index 12. This list and ErwinValidValueattributes are
					// the only two of the 28 non-empty lists that do not end with userDescription.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generateAs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "value",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_process, 14 entries. It shares errorMessage, inputs, outputs and
		/// status with ErwinStoredProcedureattributes, but only this list carries columnMapping and
		/// query, and it has no physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinProcessattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_process is mapped to Domain, while erwin_stored_procedure, which
					// shares errorMessage, inputs, outputs and status, is mapped to Procedure.
					// Names that match across the two lists still fall under different object
					// types. columnMapping comes first because "col" sorts below "des". The
					// process-only and shared names fall where the sort places them: errorMessage
					// at 3 and inputs at 4 after displayName, outputs at 6 after name, query at 9
					// after qualifiedName ("qua" before "que"), and status at 12. A name beginning
					// with "s" but sorting after status would go at index 13, ahead of
					// userDescription.
					ExternalAttribute = "columnMapping",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "errorMessage",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "inputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "outputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "query",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "status",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_view_attribute, the one child type in GetModel; its parent is
		/// erwin_view by identifier. It matches ErwinAttributeattributes minus designLevel and
		/// logicalDataType, so it has 14 entries against 16.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinViewAttributeattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_view_attribute is mapped to Column. So are erwin_entity (14),
					// erwin_attribute (16) and erwin_library (8), for 14 + 14 + 16 + 8 = 52 Column
					// mappings. Its parent, erwin_view, is mapped to View with 11 names. The
					// parent and child lists share ten names: the eight common ones plus comment
					// and physicalName. Only the parent has generate, and only the child has
					// dataType, isNull, length and scale. Renaming an attribute in the parent list
					// does not change the child list, because the relation between the two entries
					// is held only by the identifier string in GetModel.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "dataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "isNull",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "length",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "scale",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_subject_area: exactly the eight shared names, the same content as
		/// ErwinMartattributes and ErwinLibraryattributes.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinSubjectAreaattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_subject_area is mapped to Procedure, together with
					// erwin_stored_procedure, for 8 + 15 = 23 mappings. The three lists made of
					// only the eight common names belong to three different object types: this one
					// to Procedure, ErwinMartattributes to Domain and ErwinLibraryattributes to
					// Column. Because every list is sorted the same way, the eight names keep this
					// relative order in every non-empty list, from description at index 0 here to
					// userDescription at index 7. In longer lists, other names fall between them
					// at their sorted positions.
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// An empty list rather than null, so erwin_synonym_source still gets a non-null
		/// AttributesMapping, with zero entries. It is the only type in GetModel with no attributes
		/// to bring in.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinSynonymSourceattributes =>
			new List<CatalogAttributesModel>();
		
		/// <summary>
		/// Mapping for erwin_valid_value, 9 entries: the shared eight plus value.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinValidValueattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_valid_value is mapped to Domain, while erwin_default_value, whose list
					// also holds value, is mapped to DefaultValue. The same external name
					// therefore shows up under two object types. value sorts after
					// userDescription, so it sits last at index 8 instead of userDescription. This
					// list and ErwinIndexMemberattributes are the two 9-entry lists. Each adds a
					// single name to the common eight, but the added name lands at a different
					// spot: value at the end here, sortOrder at index 7 before userDescription
					// there.
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "value",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_mart: the eight shared names only.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinMartattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_mart is mapped to Domain. This list has the same content as
					// ErwinSubjectAreaattributes and ErwinLibraryattributes, but each of the three
					// properties builds its own objects. Adding a name to one of them does not
					// change the other two. A comparison by reference between these lists, or
					// between two reads of this one, never finds them equal, while a comparison of
					// ExternalAttribute values entry by entry finds all three equal at every index
					// from 0 to 7.
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_index, 14 entries: the shared eight plus clustered, comment,
		/// designLevel, generate, isUnique and physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinIndexattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_index is mapped to Index. clustered at index 0 pushes comment to index
					// 1, which makes this the only list carrying comment where comment is not
					// first, since "cl" sorts below "co". The other twelve names are exactly the
					// twelve in ErwinForeignKeyattributes, with clustered and isUnique added.
					// Adding those two moves designLevel from 2 to 3 and generate from 4 to 5, and
					// isUnique takes index 6 before name. isUnique appears only here, and the
					// candidate key list uses unique instead.
					ExternalAttribute = "clustered",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "isUnique",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_entity, 14 entries. Besides comment, designLevel, generate and
		/// physicalName it carries dimensionalRole and dimensionalType.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinEntityattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_entity is mapped to Column. Like ErwinIndexattributes it holds the
					// twelve names of ErwinForeignKeyattributes plus two more, here
					// dimensionalRole and dimensionalType, so both lists reach 14. The added pair
					// appears in no other list and sorts between designLevel and displayName
					// ("des" before "dim" before "dis"). dimensionalRole takes index 3 and
					// dimensionalType takes index 4 ("R" before "T"), which moves displayName from
					// 3 to 5 and generate from 4 to 6.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "dimensionalRole",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "dimensionalType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_candidate_key, 12 entries: the shared eight plus comment, designLevel,
		/// physicalName and unique. The name is unique here but isUnique in ErwinIndexattributes;
		/// they are two different external names and are not interchangeable.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinCandidateKeyattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_candidate_key is mapped to Domain. This list matches
					// ErwinRelationshipattributes with unique in place of identifying, and
					// ErwinForeignKeyattributes with unique in place of generate, so all three
					// have 12 names. The swapped name lands at a different index. identifying and
					// generate both sort right after displayName at index 4, while unique sorts
					// between replicatedTo and userDescription ("un" before "us"), so here name
					// starts at index 4 and unique sits at index 10.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "unique",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_parameter, 13 entries: the shared eight plus dataType, defaultValue,
		/// direction, length and scale. It has no comment or physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinParameterattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_parameter is mapped to DefaultValue. dataType sorts first ("da" before
					// "de"), then defaultValue at 1, description at 2 and direction at 3 ("des"
					// before "dir" before "dis"), so displayName only reaches index 4. Of the five
					// lists holding dataType, length and scale, this is the only one with neither
					// comment nor physicalName. defaultValue is shared only with
					// ErwinUserDefinedPropertyattributes, and direction appears in no other list.
					// scale at index 11 is the last name before userDescription.
					ExternalAttribute = "dataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "defaultValue",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "direction",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "length",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "scale",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_synonym, 11 entries, the same names as ErwinViewattributes.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinSynonymattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_synonym is mapped to Domain, while ErwinViewattributes, which has the
					// same eleven names, belongs to erwin_view under View. erwin_synonym_source is
					// mapped to SuppinfoStructure and gets an empty list, so the two synonym
					// entries bring in 11 and 0 mappings. generate is at index 3 here, between
					// displayName and name. Removing it would leave exactly the ten names of
					// ErwinSchemaattributes, and each further change would still be needed in both
					// of the lists that are now identical.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_stored_procedure, 15 entries. Compared with ErwinProcessattributes it
		/// lacks columnMapping and query and adds comment, generate and physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinStoredProcedureattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_stored_procedure is mapped to Procedure. Starting from
					// ErwinProcessattributes with 14 names, removing columnMapping and query and
					// adding comment, generate and physicalName gives 14 - 2 + 3 = 15. The sort
					// then places errorMessage at 3, generate at 4, inputs at 5, outputs at 7 and
					// status at 13. This list and ErwinTriggerattributes both have 15 names and
					// share eleven of them: the eight common names plus comment, generate and
					// physicalName. Their other four names each (errorMessage, inputs, outputs and
					// status here, the three fireOn names and type there) do not overlap.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "errorMessage",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "inputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "outputs",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "status",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_attribute, 16 entries, a superset of ErwinViewAttributeattributes by
		/// designLevel and logicalDataType.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinAttributeattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_attribute is mapped to Column. isNull appears only here and in
					// ErwinViewAttributeattributes, and logicalDataType only here and in
					// ErwinDomainattributes. The sort puts isNull at index 5, length at 6 and
					// logicalDataType at 7 ("is" before "le" before "lo"). Removing designLevel at
					// index 3 and logicalDataType gives the 14 names of
					// ErwinViewAttributeattributes, with every later index moving down. For
					// example, physicalName would move from 10 to 8.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "dataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "isNull",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "length",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "logicalDataType",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "scale",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_relationship, 12 entries: the shared eight plus comment, designLevel,
		/// identifying and physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinRelationshipattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_relationship is mapped to ValidationRule. identifying appears in no
					// other list and sorts between displayName and name ("di" before "id" before
					// "na"), so it takes index 4. ErwinForeignKeyattributes puts generate in that
					// same index 4 and matches this list at every other index. Code that reads
					// these two lists by position sees the same names at indexes 0 to 3 and 5 to
					// 11. The list for erwin_subtype_relationship, also mapped to ValidationRule,
					// shares only nine names with this one: the eight common names and
					// designLevel.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "identifying",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_subtype_relationship, 11 entries: the shared eight plus complete,
		/// designLevel and exclusive. It has no comment or physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinSubtypeRelationshipattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_subtype_relationship is mapped to ValidationRule. complete is first
					// only because this list has no comment. "comment" sorts below "complete"
					// ("comm" before "comp"), so adding comment would put it at index 0 and move
					// complete to 1. complete and exclusive appear in no other list. exclusive
					// sorts right after displayName ("d" before "e"), so it takes index 4 and
					// moves name to 5.
					ExternalAttribute = "complete",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "exclusive",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_trigger, 15 entries. It has three fireOn names, one per statement
		/// kind, plus type, generate, comment and physicalName.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinTriggerattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_trigger is mapped to Diagram. The three fireOn names appear in no
					// other list and sort by their last word, Delete, Insert, then Update, taking
					// indexes 3, 4 and 5 between displayName and generate. type is at index 13,
					// just before userDescription, as it is in ErwinValidationRuleattributes at
					// index 15 and in ErwinUserDefinedPropertyattributes at index 10. These are
					// the only three lists holding that name.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "fireOnDelete",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "fireOnInsert",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "fireOnUpdate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "type",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_library: the eight shared names only.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinLibraryattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_library is mapped to Column, alongside erwin_view_attribute,
					// erwin_entity and erwin_attribute. Of the four Column types this is the only
					// one with no names beyond the common eight, while each of the others has at
					// least 14. The list runs from description at index 0 to userDescription at
					// index 7, the same entries at the same indexes as ErwinSubjectAreaattributes
					// and ErwinMartattributes.
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_foreign_key, 12 entries. It matches ErwinRelationshipattributes except
		/// that generate takes the place of identifying.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinForeignKeyattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_foreign_key is mapped to Diagram. These twelve names also appear in
					// ErwinIndexattributes and ErwinEntityattributes, which each add two names. So
					// the twelve are the shared core of three lists belonging to three object
					// types: Diagram here, Index and Column there. generate sits at index 4 here,
					// and in ErwinRelationshipattributes identifying fills the same slot. Adding a
					// name such as identifying to this list would go after generate, at index 5,
					// and move name to 6.
					ExternalAttribute = "comment",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "generate",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_view_relationship, 10 entries: the shared eight plus physicalName and
		/// sequence. sequence is an attribute name here and is not linked to the erwin_sequence
		/// entry in GetModel.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinViewRelationshipattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_view_relationship is mapped to ValidationRule. This is the only list
					// that carries physicalName without comment. Everywhere else the two names
					// appear together. physicalName takes index 4, after owner. sequence sorts
					// between replicatedTo and userDescription ("re" before "se" before "us"), so
					// it takes index 8 and leaves userDescription last at index 9. Adding comment
					// would put it at index 0 and move every later name up by one.
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "physicalName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "sequence",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_index_member, 9 entries: the shared eight plus sortOrder.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinIndexMemberattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_index_member is mapped to Index. sortOrder appears in no other list
					// and sorts between replicatedTo at index 6 and userDescription ("r" before
					// "s" before "u"), so it takes index 7 and userDescription ends the list at
					// index 8. ErwinValidValueattributes also has nine names, but its extra name,
					// value, sorts after userDescription. The two lists hold the same first eight
					// names at indexes 0 to 7 except at index 7, where this list has sortOrder and
					// the other has userDescription.
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "sortOrder",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
		
		/// <summary>
		/// Mapping for erwin_model, 12 entries: the shared eight plus author, designLevel,
		/// modelName and targetDatabase. modelName is a separate external name from name, and each
		/// becomes its own field.
		/// </summary>
		private static List<CatalogAttributesModel> ErwinModelattributes =>
			new List<CatalogAttributesModel>
			{
				new CatalogAttributesModel
				{
					// erwin_model is the last entry GetModel adds, at index 28, and it is mapped
					// to Domain. author appears in no other list and sorts first, since "a" is
					// below every other first letter used. modelName sorts before name ("m" before
					// "n"), so it takes index 4 and name moves to 5. targetDatabase sits at index
					// 10, just before userDescription. designLevel at index 2 is one of the 13
					// lists that carry that name.
					ExternalAttribute = "author",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "description",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "designLevel",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "displayName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "modelName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "name",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "owner",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "qualifiedName",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedFrom",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "replicatedTo",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "targetDatabase",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				},
				new CatalogAttributesModel
				{
					ExternalAttribute = "userDescription",
					BrivitroField = "",
					AttributeOrigin = CatalogAttributeOriginEnum.Custom
				}
			};
			
    }
}
