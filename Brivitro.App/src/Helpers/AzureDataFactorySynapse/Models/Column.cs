/*
 * Describes one schema column: name, data type, optional position, nesting level and dotted path,
 * plus an object subtype that defaults to View.
 */
using Brivitro.Shared.Enums;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class Column
	{
		public string Name { get; private set; }
		public string DataType { get; private set; }
		public int? Position { get; private set; }
		public int? Level { get; private set; }

		public SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; private set; }
		public string Path { get; private set; }

		public Column(string name, string dataType, int? position = default, int? level = default, string path = default,
			SharedObjectSubtypeEnum.ObjectSubtype subtype = SharedObjectSubtypeEnum.ObjectSubtype.View)
		{
			this.Name = name;
			this.DataType = dataType;
			this.Position = position;
			this.Level = level;
			// Leading dots are removed, so ".address.city" is stored as "address.city"; null stays
			// null.
			this.Path = path?.TrimStart('.');
			this.Subtype = subtype;
		}

		public Column(DatasetSchemaDataElement schemaElement, SharedObjectSubtypeEnum.ObjectSubtype subtype = SharedObjectSubtypeEnum.ObjectSubtype.View)
		{
			// Name and type are kept only when they are strings; Position, Level and Path stay
			// null in this form.
			this.Name = schemaElement.Name as string;
			this.DataType = schemaElement.Type as string;
			this.Subtype = subtype;
		}
	}
}
