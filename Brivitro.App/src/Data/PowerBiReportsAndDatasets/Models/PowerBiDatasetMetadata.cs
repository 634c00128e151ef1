/*
 * Groups three lists of dataset model types, for tables, partitions and table storages, behind
 * get-only properties. The constructor stores the caller's list references, so later changes to
 * those lists show through here.
 */
using System.Collections.Generic;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Models;

public class PowerBiDatasetMetadata
{
	public List<Tables> Tables { get; }
	public List<Partitions> Partitions { get; }
	public List<TableStorages> TableStorages { get; }

	public PowerBiDatasetMetadata(List<Tables> tables, List<Partitions> partitions, List<TableStorages> tableStorages)
	{
		this.Tables = tables;
		this.Partitions = partitions;
		this.TableStorages = tableStorages;
	}
}
