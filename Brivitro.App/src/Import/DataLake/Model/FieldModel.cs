using System.Collections.Generic;

namespace Brivitro.App.Import.DataLake.Model
{
    /// <summary>
    /// One field of an imported file's structure. Nested formats (JSON, XML, Avro, Parquet, ORC,
    /// Delta) give fields with children; the path joins the names from the top field down with
    /// dots.
    /// </summary>
    public class FieldModel
    {
        public FieldModel(string name, string dataType, FieldModel parent = null)
        {
            Name = name;
            DataType = dataType;
            Parent = parent;
        }

        public string Name { get; set; }

        public string DataType { get; set; }

        public bool? Nullable { get; set; }

        public string Description { get; set; }

        public FieldModel Parent { get; }

        public List<FieldModel> Children { get; } = new List<FieldModel>();

        /// <summary>
        /// 1 for a top field, one more for each level below.
        /// </summary>
        public int Level => Parent == null ? 1 : Parent.Level + 1;

        public string Path => Parent == null ? Name : Parent.Path + "." + Name;

        public FieldModel AddChild(string name, string dataType)
        {
            var child = new FieldModel(name, dataType, this);
            Children.Add(child);
            return child;
        }

        /// <summary>
        /// This field followed by all fields below it, depth first.
        /// </summary>
        public IEnumerable<FieldModel> Flatten()
        {
            yield return this;
            foreach (var child in Children)
            {
                foreach (var field in child.Flatten())
                {
                    yield return field;
                }
            }
        }
    }
}
