/*
 * Exposes a sequence of object models through a read-only property.
 */
using System.Collections.Generic;
using Brivitro.App.Import.DataLake.Model;

namespace Brivitro.App.Import.DataLake.Interfaces;

public interface IDataModel
{
	IEnumerable<ObjectModel> ObjectModels { get; }
}
