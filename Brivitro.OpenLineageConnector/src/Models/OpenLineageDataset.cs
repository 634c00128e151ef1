/*
 * Models one dataset that an OpenLineage job reads or writes, built from a job's input or output
 * event entry and updated as later runs report more metadata. The input and output constructors
 * chain to the main constructor, which creates the empty field list and upstream map. They then
 * fill fields from the schema facet and parse connection details from namespace and name. For
 * outputs, column lineage facets attach (source dataset id, source field, run id) triples to
 * matching fields and collect each run's distinct source dataset ids under that run id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using Brivitro.SapBusinessObjectsConnector.Models.Helpers;
using Brivitro.OpenLineageConnector.Models.Deserialization;

namespace Brivitro.OpenLineageConnector.Models;

/// <summary>
/// As a record, equality compares each property's backing field, so two instances holding different
/// Fields or UpstreamDatasets list objects are unequal even with the same contents.
/// </summary>
public record OpenLineageDataset : IEquatable<OpenLineageDataset>
{
    /// <summary>
    /// Fields and UpstreamDatasets always start empty here, while ParentJob and ConnectionDetails
    /// are set only by the two event constructors, so they stay null when this constructor is
    /// called directly.
    /// </summary>
    public OpenLineageDataset(
        string Schema,
        string Namespace,
        string Name,
        SharedObjectTypeEnum.ObjectType ObjectType,
        SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype,
        string ParentJobExternalId = "",
        string Script = null)
    {
        this.Schema = Schema;
        this.Namespace = Namespace;
        this.Name = Name;
        this.ObjectType = ObjectType;
        this.ObjectSubtype = ObjectSubtype;
        this.ParentJobExternalId = ParentJobExternalId;
        this.Script = Script;
        Fields = new List<OpenLineageField>();
        UpstreamDatasets = new Dictionary<string, List<string>>();
    }
    
    public string Schema { get; init; }
    
    public string Namespace { get; init; }
    
    public string Name { get; init; }
    
    public SharedObjectTypeEnum.ObjectType ObjectType { get; init; }
    
    public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; init; }
    
    public string ParentJobExternalId { get; init; }
    
    public string? Script { get; init; }
    
    public List<OpenLineageField> Fields { get; }
    
    public OpenLineageJob? ParentJob { get; }
    
    public Dictionary<string, List<string>> UpstreamDatasets { get; }
    
    public ConnectionDetails ConnectionDetails { get; }
    
    public string? LinkedSourceName { get; set; }
    
    /// <summary>
    /// Recomputed on every read; for example ParentJobExternalId "J", Namespace "ns" and Name "tbl"
    /// hash the text "J.ns.tbl".
    /// </summary>
    public string ExternalId => HashHelper.ComputeSHA256Hash($"{ParentJobExternalId}.{Namespace}.{Name}");
    
    /// <summary>
    /// Constructor used for inputs
    /// </summary>
    /// <param name="parentJob">Parent job of the dataset</param>
    /// <param name="input">Input</param>
    public OpenLineageDataset(OpenLineageJob parentJob, Input input)
        : this (parentJob.Schema, input.Namespace, input.Name, SharedObjectTypeEnum.ObjectType.InputDataset,
            SharedObjectSubtypeEnum.ObjectSubtype.InputDataset, parentJob.ExternalId, null)
    {
        ParentJob = parentJob;
        
        // A missing facet at any level leaves Fields empty; Schema itself comes from the parent
        // job, not from the input entry.
        if (input.Facets?.Schema?.Fields != null)
            Fields.AddRange(input.Facets.Schema.Fields.Select(x => new OpenLineageField(this, x)));
        
        ConnectionDetails = OpenLineageConnectionStringParser.ParseConnectionString(this.Namespace, this.Name);
    }

    /// <summary>
    /// Constructor used for outputs
    /// </summary>
    /// <param name="parentJob">Parent job of the dataset</param>
    /// <param name="output">Output</param>
    public OpenLineageDataset(OpenLineageJob parentJob, Output output, string runId)
        : this (parentJob.Schema, output.Namespace, output.Name, SharedObjectTypeEnum.ObjectType.OutputDataset,
            SharedObjectSubtypeEnum.ObjectSubtype.OutputDataset, parentJob.ExternalId, null)
    {
        ParentJob = parentJob;
        
        if (output.Facets?.Schema?.Fields != null)
            Fields.AddRange(output.Facets.Schema.Fields.Select(x => new OpenLineageField(this, x)));
        if (output.Facets?.ColumnLineage?.Fields != null)
        {
            foreach (var lineage in output.Facets.ColumnLineage.Fields)
            {
                // Lineage keys naming a column absent from the schema facet are ignored, so the
                // schema must be read before lineage.
                var column = Fields.FirstOrDefault(x => x.Name == lineage.Key);
                if(column != null)
                {
                    // When the run already has a list, that same object is reused, so ids added
                    // below appear in UpstreamDatasets without being stored again.
                    var datasets = UpstreamDatasets.TryGetValue(runId, out var runDatasets) ? runDatasets : new List<string>();
                    foreach (var source in lineage.Value.InputFields)
                    {
                        if (source == null)
                            continue;
                        // Built in the same form as ExternalId with this dataset's job id, so it
                        // equals the id of this job's input dataset with that namespace and name;
                        // for job "J" and source "ns"/"tbl" the hashed text is "J.ns.tbl".
                        var sourceDatasetExternalId = HashHelper.ComputeSHA256Hash($"{this.ParentJobExternalId}.{source.Namespace}.{source.Name}");
                        if (!string.IsNullOrEmpty(sourceDatasetExternalId) && !string.IsNullOrEmpty(source.Field))
                        {
                            // Dataset ids stay distinct per run, while each qualifying source
                            // still adds its own triple to the column, so one dataset feeding two
                            // columns is listed once here but appears in both columns.
                            if (!datasets.Contains(sourceDatasetExternalId))
                                datasets.Add(sourceDatasetExternalId);
                            column.UpstreamFields.Add((sourceDatasetExternalId, source.Field, runId));
                        }
                    }
                    // The run keeps one list, to which each later column with lineage in the same
                    // run adds its source datasets, so the run holds all its columns' sources.
                    UpstreamDatasets.TryAdd(runId, datasets);
                }
            }
        }

        ConnectionDetails = OpenLineageConnectionStringParser.ParseConnectionString(this.Namespace, this.Name);
    }
    
    /// <summary>
    /// Add any changes to output metadata.
    /// </summary>
    /// <param name="output">Output holding any upcoming metadata changes</param>
    /// <param name="runId">Identifier of the run</param>
    public void AddRunMetadata(Output output, string runId)
    {
        // Fields already known by name are kept as they are and only unseen names are added, so a
        // repeated event does not duplicate fields.
        if (output.Facets?.Schema?.Fields != null)
        {
            foreach (var field in output.Facets.Schema.Fields)
            {
                if (!Fields.Any(x => x.Name == field.Name))
                {
                    Fields.Add(new OpenLineageField(this, field));
                }
            }
        }
        // Runs after the schema merge so columns introduced by this same event can receive
        // lineage.
        if (output.Facets?.ColumnLineage?.Fields != null)
        {
            foreach (var lineage in output.Facets.ColumnLineage.Fields)
            {
                var column = Fields.FirstOrDefault(x => x.Name == lineage.Key);
                if (column != null)
                {
                    // A new runId gets its own entry, while a repeated runId extends the existing
                    // list; the column triples below are appended with no check for an equal
                    // triple already present.
                    var datasets = UpstreamDatasets.TryGetValue(runId, out var runDatasets) ? runDatasets : new List<string>();
                    foreach (var source in lineage.Value.InputFields)
                    {
                        if (source == null)
                            continue;
                        var sourceDatasetExternalId = HashHelper.ComputeSHA256Hash($"{this.ParentJobExternalId}.{source.Namespace}.{source.Name}");
                        if (!string.IsNullOrEmpty(sourceDatasetExternalId) && !string.IsNullOrEmpty(source.Field))
                        {
                            if (!datasets.Contains(sourceDatasetExternalId))
                                datasets.Add(sourceDatasetExternalId);
                            column.UpstreamFields.Add((sourceDatasetExternalId, source.Field, runId));
                        }
                    }
                    UpstreamDatasets.TryAdd(runId, datasets);
                }
            }
        }
    }
    
    /// <summary>
    /// Add any changes to input metadata.
    /// </summary>
    /// <param name="input">Input holding any upcoming metadata changes</param>
    public void AddRunMetadata(Input input)
    {
        // A null input or any missing facet level makes this do nothing; inputs carry no column
        // lineage, so only fields are merged.
        if (input?.Facets?.Schema?.Fields != null)
        {
            foreach (var field in input.Facets.Schema.Fields)
            {
                if (!Fields.Any(x => x.Name == field.Name))
                {
                    Fields.Add(new OpenLineageField(this, field));
                }
            }
        }
    }
}
