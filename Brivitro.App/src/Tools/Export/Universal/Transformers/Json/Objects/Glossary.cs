/*
 * Builds the JSON export shape of a glossary from its menu-tree node. Name and description come
 * from the model, and the type is always "glossary". The constructor then fills a summary table
 * and a list of terms. The summary holds each custom field that has a value, followed by a
 * linked-domains row and a linked-areas row when those lists are non-empty. Terms are gathered
 * from the whole subtree below the glossary node and sorted by menu name.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Glossary : IObject
{
    /// <summary>
    /// Kept so that ObjectId can read it and so that the term walk can start from this node.
    /// </summary>
    private readonly MenuTree.Glossary menuTreeItem;
    private readonly IGlossary model;

    [JsonProperty("name")]
    public string Name => model.Title;

    [JsonProperty("description")]
    public string Description => model.Description;

    [JsonProperty("type")]
    public string Type => "glossary";

    [JsonProperty("summary")]
    public IList<SummaryField> Summary { get; set; }

    [JsonProperty("terms_custom_fields")]
    public IList<string> TermsCustomFields { get; set; }

    [JsonProperty("terms")]
    public IEnumerable<ItemsTableRow> Terms { get; set; }

    public string ObjectId => menuTreeItem.ObjectId;

    public Glossary(MenuTree.Glossary menuTreeItem)
    {
        this.menuTreeItem = menuTreeItem;
        this.model = menuTreeItem.model;

        SetSummaryTable();
        LoadTerms();
    }

    private void SetSummaryTable()
    {
        Summary = new List<SummaryField>();

        foreach (var customField in model.CustomFields.Where(x => CustomField.HasValue(x)))
        {
            var customFieldValue = new SummaryFieldCustomFieldValue(customField);
            Summary.Add(new SummaryField(customField.Name, customFieldValue));
        }

        var linkedDomains = model.LinkedDomains?.Select(x => new LinkedDomain(x));
        // Count() runs the Select here, and both a null list and an empty list leave the row out.
        if (linkedDomains != null && linkedDomains.Count() > 0)
        {
            var domainValue = new SummaryFieldLinkedDomainsValue(linkedDomains);
            Summary.Add(new SummaryField("Linked domains", domainValue));
        }

        var linkedAreas = model.LinkedAreas?.Select(x => new LinkedArea(x));
        if (linkedAreas != null && linkedAreas.Count() > 0)
        {
            var areaValue = new SummaryFieldLinkedAreasValue(linkedAreas);
            Summary.Add(new SummaryField("Linked areas", areaValue));
        }
    }

    private void LoadTerms()
    {
        // GetAllChildren runs at once, but OrderBy and the Select below are deferred, so Terms is
        // recomputed each time it is enumerated.
        var terms = GetAllChildren<MenuTree.Term>(menuTreeItem).OrderBy(x => x.MenuName);

        this.TermsCustomFields = CustomField.GetUniqueNamesWithValue(terms, x => x.model.CustomFields);

        // ToDictionary throws if one term has two custom fields with the same name, and because
        // the query is deferred that happens when Terms is enumerated.
        Terms = terms.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term),
            Subtype = x.MenuSubtype,
            IsUserDefined = false,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m)),
        });
    }

    /// <summary>
    /// Walks the tree depth-first and adds each matching child before its descendants. It also
    /// searches inside matching children, and IsAssignableFrom lets subclasses of T match. For
    /// example, glossary → non-term node → term A → term B yields [A, B].
    /// </summary>
    private IEnumerable<T> GetAllChildren<T>(IMenuTreeItem menuItem) where T : IMenuTreeItem
    {
        var res = new List<T>();

        foreach (var child in menuItem.MenuChildren)
        {
            if (typeof(T).IsAssignableFrom(child.GetType()))
            {
                res.Add((T)child);
            }

            res.AddRange(GetAllChildren<T>(child));
        }
        return res;
    }

}
