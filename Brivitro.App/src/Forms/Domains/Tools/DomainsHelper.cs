/*
 * Provides static helpers for the domain forms. They map a domain type, given as a string or as a
 * database class, to its icon; build a sorted list of the object types that can be linked to
 * domains, with types the current licence lacks left out; and collect the domain and area menu
 * nodes linked to one object. The methods share no state, and licence checks are made again on
 * every call.
 */
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.Helpers.Extensions;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Brivitro.App.Forms.Domains.Tools
{
    public class DomainsHelper
    {
        public const string DATA_DOMAIN_TYPE = "DATA";
        public const string BUSINESS_DOMAIN_TYPE = "BUSINESS";
        public const string NO_LICENCE_TOOLTIP = "You do not have a license for business domains.";

        public static bool HasLicense => Functionalities.HasFunctionality(FunctionalityEnum.Functionality.BusinessDomains);

        /// <summary>
        /// Matching is exact and case-sensitive, so "data" or null returns null and callers must
        /// handle a missing image.
        /// </summary>
        public static System.Drawing.Image GetImageByType(string domainType)
        {
            return domainType switch
            {
                DATA_DOMAIN_TYPE => Resources.Resources.data_domain_16,
                BUSINESS_DOMAIN_TYPE => Resources.Resources.business_domain_16,
                _ => null
            };
        }


        /// <summary>
        /// Gives the same images for the enum form; null or any other database class yields null.
        /// </summary>
        public static System.Drawing.Image GetImageByType(SharedDatabaseClassEnum.DatabaseClass? domainType)
        {
            return domainType switch
            {
                SharedDatabaseClassEnum.DatabaseClass.DataDomain => Resources.Resources.data_domain_16,
                SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => Resources.Resources.business_domain_16,
                _ => null
            };
        }

        public static List<(string ObjectType, string ObjectTypeString)> GetFilterTypesForDomainLinkable()
        {
            List<(string ObjectType, string ObjectTypeString)> list = new List<(string ObjectType, string ObjectTypeString)>();
            // Only types whose IsDomainLinkable is true are considered; a null flag counts as
            // false.
            foreach (var (key, _) in ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.IsDomainLinkable.GetValueOrDefault()))
            {
                switch (key)
                {
                    // These case labels fall through to continue, so business terms are dropped
                    // without the lookups licence, and datasets and code snippets without
                    // ReportsToDatabase.
                    case SharedObjectTypeEnum.ObjectType.Business_term when !LookupsHelper.HasLicense:
                    case SharedObjectTypeEnum.ObjectType.Dataset when !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.ReportsToDatabase):
                    case SharedObjectTypeEnum.ObjectType.Code_snippet when !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.ReportsToDatabase):
                        continue;
                }
                // Report-like types need the same ReportsToDatabase functionality, checked apart
                // from the switch.
                if (SharedObjectTypeEnum.IsReportLikeObject(key) && !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.ReportsToDatabase))
                {
                    continue;
                }

                // Entities and entity attributes appear only when Copilot functionality is
                // present.
                if (!Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Copilot) && key is SharedObjectTypeEnum.ObjectType.Entity or SharedObjectTypeEnum.ObjectType.Entity_Attribute)
                    continue;

                (string ObjectType, string ObjectTypeString) valueTuple = (key.TypeToString(), SharedObjectTypeEnum.TypeToStringForSingle(key));
                list.Add(valueTuple);
            }

            // Sorting by the display string gives the order the user reads, not enum order.
            return list.OrderBy(x => x.ObjectTypeString).ToList();
        }

        public static (List<NodeForHyperLinkEdit> Domains, List<NodeForHyperLinkEdit> Areas) GetDomainsAndAreasNodeData(INavigationDataLayerController navigationDataLayerController, int objectId, SharedObjectTypeEnum.ObjectType objectType, string domainType)
        {
            var allDomains = navigationDataLayerController.GetDomainMenuObjects().Values;
            var allAreas = navigationDataLayerController.GetAreaMenuObjects().Values;
            // Linked ids go into hash sets so each menu object is checked in constant time;
            // duplicate ids collapse.
            var linkedDomainsIds = navigationDataLayerController.GetDomainsLinkedToObject(objectId, objectType).ToHashSet();
            var linkedAreasIds = navigationDataLayerController.GetAreasLinkedToObject(objectId, objectType).ToHashSet();
            // An item must match domainType exactly and be linked, so a BUSINESS domain linked to
            // the object is left out when domainType is DATA.
            var domains = allDomains
                .Where(x => x.Type == domainType && linkedDomainsIds.Contains(x.Id))
                .Select(x => x.ObjectNode)
                .ToList();
            // Areas are filtered by the same domainType rule as domains.
            var areas = allAreas
                .Where(x => x.Type == domainType && linkedAreasIds.Contains(x.Id))
                .Select(x => x.ObjectNode)
                .ToList();
            return (domains, areas);
        }
    }
}
