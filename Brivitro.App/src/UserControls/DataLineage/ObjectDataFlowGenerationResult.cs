/*
 * Gathers what generating data flow for one object produced: the object row, its data-process
 * rows, lineage objects reported as missing, exceptions collected along the way, and start and end
 * times.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Import.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.UserControls.DataLineage
{
	public class ObjectDataFlowGenerationResult
	{
		public ObjectRow ObjectRow { get; set; }

		public List<DataProcessRow> DataProcessRows { get; } = new List<DataProcessRow>();

		public List<IMissingLineageObject> MissingObjects { get; } = new List<IMissingLineageObject>();

		/// <summary>
		/// True once at least one missing object has been added.
		/// </summary>
		public bool HasMissingObjects => MissingObjects != null && MissingObjects.Any();

		public List<Exception> Exceptions { get; } = new List<Exception>();

		public DateTime StartTime { get; set; }

		public DateTime EndTime { get; set; }
	}
}
