/*
 * Tracks the objects queued for parsing and a settable cancel flag, with read-only error and
 * success collections beside Error and Success methods taking each row.
 */
using Brivitro.Import.Models;
using System.Collections.Generic;

namespace Brivitro.Import.Interfaces;

public interface IParsingImportResult
{
	IList<ObjectRow> AllObjectsToParse { get; }
	bool IsCanceled { get; set; }
	IReadOnlyCollection<ObjectRow> ParsingErrors { get; }
	IReadOnlyCollection<ObjectRow> SuccessfullyParsed { get; }
	void Error(ObjectRow row);
	void Success(ObjectRow row);
}
