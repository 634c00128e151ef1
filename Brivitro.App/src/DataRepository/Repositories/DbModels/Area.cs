/*
 * Wraps an area row as an IArea: name, title, description and database class are copied when the
 * object is built, while custom fields, area links, child areas and the diagram SVG are held in
 * Lazy values that call the repository on first read. The first constructor looks up the
 * description through the repository's OtherFields and passes it to the second, which takes it
 * ready-made. Each Lazy runs its factory at most once per instance, so later reads return the same
 * list or string. The diagram comes from GetDiagram, using the row's domain, this area's Id and
 * the repository's NotDeletedOnly setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.Tools.ERD;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal abstract class Area : ObjectWithLinkedObjects, IArea
    {
        // Control repository availability
        private readonly DbRepository repository;

        private readonly Lazy<IList<IAreaLink>> areaLinks;
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<IArea>> areas;
        private readonly Lazy<string> erd;

        public string Name { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; private set; }

        public IList<IAreaLink> AreaLinks => areaLinks.Value;
        public IList<ICustomField> CustomFields => customFields.Value;
        public IList<IArea> Areas => areas.Value;

        /// <summary>
        /// SVG of the area's diagram; null when the diagram was not requested or has no nodes.
        /// </summary>
        public string Erd => erd.Value;

        /// <summary>
        /// Passes loadERD in the last position of the second constructor's parameters and areasIds
        /// before it, so both keep their meaning even though the two signatures order them
        /// differently.
        /// </summary>
        public Area(DbRepository repository, AreaObject row, SharedDatabaseClassEnum.DatabaseClass areaDatabaseClass, bool loadERD, int[] areasIds = null)
            : this(repository, row, areaDatabaseClass, repository.OtherFields.GetDescription(row), areasIds, loadERD)
        {
        }

        /// <summary>
        /// When loadErd is false, Erd stays null and no diagram is ever built; areasIds may be null
        /// and is passed unchanged to the child-area query.
        /// </summary>
        public Area(DbRepository repository, AreaObjectWithoutDescription row, SharedDatabaseClassEnum.DatabaseClass areaDatabaseClass, string description, int[] areasIds = null, bool loadErd = true)
            : base(repository, SharedObjectTypeEnum.ObjectType.Area, row.Id)
        {
            this.repository = repository;

            Name = PrepareValue.ToString(row.Name);
            Title = PrepareValue.ToString(row.Title);
            Description = description;
            DatabaseClass = areaDatabaseClass;

            // CustomFields
            customFields = new Lazy<IList<ICustomField>>(() => {
                // Keeps only repository custom fields with AreaVisibility set, and wraps each one
                // together with the captured row, so the row stays referenced until the Lazy runs.
                return this.repository.GetCustomFields()
                    .Where(x => x.AreaVisibility)
                    .Select(x => new CustomField(row, x))
                    .ToList<ICustomField>();
            });
            

            // AreaLinks
            areaLinks = new Lazy<IList<IAreaLink>>(() => {
                // Uses the database class captured from the constructor, not the DatabaseClass
                // property, although both hold the same value.
                return this.repository.GetAreaLinks(Id, areaDatabaseClass);
            });

            // Areas
            areas = new Lazy<IList<IArea>>(() => {
                return this.repository.GetAreaChildrenAreas(Id, areasIds);
            });

            // ERD
            erd = new Lazy<string>(() => {
                // Returns before any diagram work, so a disabled diagram costs nothing on read.
                if (!loadErd)
                    return null;

                return GetDiagram(row, row.DomainId);
            });
        }

        private string GetDiagram(AreaObjectWithoutDescription row, int domainId)
        {
            Diagram diagram = new Diagram();

            var erd = new ERDObjectBrowserManager(domainId, Id, row?.ErdShowTypes,
                LinkStyleEnum.LinkStyle.Angular, diagram, null, null,
                repository.NotDeletedOnly,
                true, true, true, repository.OtherFields, row?.ErdShowNullable);

            // Returns null when the manager's diagram has no nodes; otherwise renders the Diagram
            // instance that was passed to the manager as image SVG and returns its outer XML.
            return erd.diagram.Elements.HasAnyNodes ? diagram.ToSvg(Brivitro.App.Tools.ERD.Canvas.CanvasObject.Output.Image).OuterXml : null;
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same Lazy instances, so values loaded through
            // either object are visible to both.
            return MemberwiseClone();
        }
    }
}
