/*
 * Translates between the module code strings a licence carries, the Functionality enum the
 * program's checks use, and the labels shown to users. GetValue(string) reads a code into an enum
 * value and falls back to Unknown. GetValue(Functionality) writes the code back and GetDisplayName
 * gives the label; both throw for any value outside the eighteen coded modules. An alias member
 * has the same number as its module, so passing it to either method behaves exactly as passing the
 * module.
 */
namespace Brivitro.LicenseShared.Licenses.Enums
{
	public static class FunctionalityEnum
	{
		/// <summary>
		/// Values 1 to 18 are the coded modules. A member declared equal to one of them compares
		/// equal to it, so a switch case written for the module also catches that member.
		/// </summary>
		public enum Functionality
		{
			/// <summary>
			/// Zero is also the default of an unassigned Functionality field. GetValue(string)
			/// returns it for any code it does not recognise.
			/// </summary>
			Unknown = 0,
			Glossary = 1,
			CustomFields = 2,
			DataClassification = 3,
			SchemaChangeTracking = 4,
			DataProfiling = 5,
			DataLineage = 6,
			FunctionalitiesAll = 7,
			ReferenceData = 8,
			ReportCatalog = 9,
			BusinessDomains = 10,
			AIAutoDocumentation = 11,
			Workflows = 12,
			StewardHub = 13,
			WebPortal = 14,
			PublicAPI = 15,
			Scheduler = 16,
			DataQuality = 17,
			Badges = 18,
			// The members below are named by the program's checks. One whose module is clear from
			// what its checks guard is that module's value, so the licence granting the module grants
			// it (its code and display name are the module's); the others map to no module code in
			// GetValue(string), so no licence grants them: a check for one of them refuses.
			ReportsToDatabase = 19,
			LineageReader = DataLineage,
			SqlLineage = DataLineage,
			Reporting = ReportCatalog,
			Glossaries = Glossary,
			Databases = 24,
			DataCatalog = Glossary,
			AdvancedDataLineage = 26,
			Terms = Glossary,
			Term = Glossary,
			SchedulerInTheApp = 29,
			SQLEndpoints = 30,
			ReportUnits = ReportCatalog,
			LookupsValues = ReferenceData,
			Lookup = ReferenceData,
			LfpdDesktopAccess = 34,
			GlossaryDataCatalog = Glossary,
			GlossaryAccess = Glossary,
			Copilot = 37,
			AgentDatabaseConnector = 38,
		}

		/// <summary>
		/// C# string switches compare ordinally, so matching is exact and case-sensitive.
		/// "DATA_LINEAGE" gives DataLineage (6), but "data_lineage" or a null value falls to
		/// default and gives Unknown, so this overload never throws.
		/// </summary>
		public static Functionality GetValue(string value)
		{
			switch (value)
			{
				case "BUSINESS_GLOSSARY":
					return Functionality.Glossary;
				case "CUSTOM_FIELDS":
					return Functionality.CustomFields;
				case "DATA_CLASSIFICATION":
					return Functionality.DataClassification;
				case "SCHEMA_CHANGE_TRACKING":
					return Functionality.SchemaChangeTracking;
				case "DATA_PROFILING":
					return Functionality.DataProfiling;
				case "DATA_LINEAGE":
					return Functionality.DataLineage;
				case "FUNCTIONALITIES_ALL":
					return Functionality.FunctionalitiesAll;
				case "REFERENCE_DATA":
					return Functionality.ReferenceData;
				case "REPORT_CATALOG":
					return Functionality.ReportCatalog;
				// The code has a "_2" suffix that the member name lacks, and it must match as
				// written.
				case "BUSINESS_DOMAINS_2":
					return Functionality.BusinessDomains;
				case "AI_AUTODOC":
					return Functionality.AIAutoDocumentation;
				case "WORKFLOWS":
					return Functionality.Workflows;
				case "STEWARD_HUB":
					return Functionality.StewardHub;
				case "WEB_PORTAL":
					return Functionality.WebPortal;
				case "PUBLIC_API":
					return Functionality.PublicAPI;
				case "SCHEDULER":
					return Functionality.Scheduler;
				case "DATA_QUALITY":
					return Functionality.DataQuality;
				case "BADGES":
					return Functionality.Badges;
				default:
					return Functionality.Unknown;
			}
		}

		/// <summary>
		/// For each of the eighteen coded modules this is the inverse of GetValue(string), so
		/// GetValue(GetValue(x)) returns x. An alias such as Terms yields "BUSINESS_GLOSSARY"
		/// because it equals Glossary.
		/// </summary>
		public static string GetValue(Functionality functionality)
		{
			switch (functionality)
			{
				case Functionality.Glossary:
					return "BUSINESS_GLOSSARY";
				case Functionality.CustomFields:
					return "CUSTOM_FIELDS";
				case Functionality.DataClassification:
					return "DATA_CLASSIFICATION";
				case Functionality.SchemaChangeTracking:
					return "SCHEMA_CHANGE_TRACKING";
				case Functionality.DataProfiling:
					return "DATA_PROFILING";
				case Functionality.DataLineage:
					return "DATA_LINEAGE";
				case Functionality.FunctionalitiesAll:
					return "FUNCTIONALITIES_ALL";
				case Functionality.ReferenceData:
					return "REFERENCE_DATA";
				case Functionality.ReportCatalog:
					return "REPORT_CATALOG";
				case Functionality.BusinessDomains:
					return "BUSINESS_DOMAINS_2";
				case Functionality.AIAutoDocumentation:
					return "AI_AUTODOC";
				case Functionality.Workflows:
					return "WORKFLOWS";
				case Functionality.StewardHub:
					return "STEWARD_HUB";
				case Functionality.WebPortal:
					return "WEB_PORTAL";
				case Functionality.PublicAPI:
					return "PUBLIC_API";
				case Functionality.Scheduler:
					return "SCHEDULER";
				case Functionality.DataQuality:
					return "DATA_QUALITY";
				case Functionality.Badges:
					return "BADGES";
				// Unknown and the members with no code (for example ReportsToDatabase, 19) land
				// here. A value read from an unrecognised code is Unknown and so throws if passed
				// back in.
				default:
					throw new System.ArgumentException($"Provided type ({functionality}) is not supported.");
			}
		}

		/// <summary>
		/// Unlike GetValue(Functionality), this method gives Unknown a label, so a value read from
		/// an unrecognised code can still be displayed. Members with no code still throw.
		/// </summary>
		public static string GetDisplayName(Functionality functionality)
		{
			switch (functionality)
			{
				case Functionality.Unknown:
					return "Unknown";
				case Functionality.Glossary:
					return "Glossary";
				case Functionality.CustomFields:
					return "Custom Fields";
				case Functionality.DataClassification:
					return "Data Classification";
				case Functionality.SchemaChangeTracking:
					return "Schema Change Tracking";
				case Functionality.DataProfiling:
					return "Data Profiling";
				case Functionality.DataLineage:
					return "Data Lineage";
				case Functionality.FunctionalitiesAll:
					return "All Functionalities";
				case Functionality.ReferenceData:
					return "Reference Data";
				case Functionality.ReportCatalog:
					return "Report Catalog";
				case Functionality.BusinessDomains:
					return "Business Domains";
				case Functionality.AIAutoDocumentation:
					return "AI Auto Documentation";
				case Functionality.Workflows:
					return "Workflows";
				case Functionality.StewardHub:
					return "Steward Hub";
				// This label does not follow the member name, unlike most of the others.
				case Functionality.WebPortal:
					return "Brivitro Portal";
				case Functionality.PublicAPI:
					return "Public API";
				case Functionality.Scheduler:
					return "Scheduler";
				case Functionality.DataQuality:
					return "Data Quality";
				case Functionality.Badges:
					return "Badges";
				default:
					throw new System.ArgumentException($"Provided type ({functionality}) is not supported.");
			}
		}
	}
}
