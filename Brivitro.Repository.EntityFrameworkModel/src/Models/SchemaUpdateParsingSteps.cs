/*
 * Records one parsing step of a schema update for an optional object: script size, parser timeout
 * value, syntax error count, SQL dialect, start and end times, and text logs of parser errors and
 * exceptions.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SchemaUpdateParsingSteps
{
    public int StepId { get; set; }

    public int UpdateId { get; set; }

    public string Status { get; set; }

    public int? ObjectId { get; set; }

    public string ObjectType { get; set; }

    public int? ScriptSize { get; set; }

    public int? ParserTimeoutValue { get; set; }

    public int? SyntaxErrorCount { get; set; }

    public string SqlDialect { get; set; }

    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public string ParserErrorLog { get; set; }

    public string Exceptions { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }
}
