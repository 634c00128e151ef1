/*
 * Pairs an import table row with its columns keyed by a double; the alias fixes Columns to the
 * ModelFromAPI type.
 */
using System.Collections.Generic;
using Brivitro.Import.Models;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Models;


using Columns = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Columns;
public class TableDetails
{
	public ObjectRow TableRow { get; set; }
	public Dictionary<double, Columns> Columns { get; set; }
}
