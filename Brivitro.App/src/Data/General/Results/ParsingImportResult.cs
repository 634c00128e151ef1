/*
 * Collects per-row parsing outcomes for an import. Rows go into thread-safe success and error
 * bags, so parallel parsers can report into them, while the full input list is kept for reference.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Brivitro.App.Data.General.Results;

public class ParsingImportResult : IParsingImportResult
{
	private readonly ConcurrentBag<ObjectRow> succesfullyParsed = new();

	private readonly ConcurrentBag<ObjectRow> errors = new();

	private readonly IList<ObjectRow> allObjectsToParse;

	public bool IsCanceled { get; set; }
	public IReadOnlyCollection<ObjectRow> SuccessfullyParsed => this.succesfullyParsed;
	public IReadOnlyCollection<ObjectRow> ParsingErrors => this.errors;
	public IList<ObjectRow> AllObjectsToParse => this.allObjectsToParse;

	public ParsingImportResult(IList<ObjectRow> objectRows)
	{
		// A null input becomes an empty list.
		this.allObjectsToParse = objectRows ?? new List<ObjectRow>();
	}

	public void Error(ObjectRow row)
	{
		// Null rows are ignored here and in Success, so neither bag ever holds null.
		if (row != null)
			this.errors.Add(row);
	}

	public void Success(ObjectRow row)
	{
		if (row != null)
			this.succesfullyParsed.Add(row);
	}
}
