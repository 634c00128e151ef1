using System;

namespace Brivitro.App.Tools.TemplateEditor
{
    /// <summary>
    /// An editable value of a template part; setting Value writes it into the part.
    /// </summary>
    public class ElementProperty
    {
        private readonly Action<object> setter;
        private object value;

        public ElementProperty(int id, Element parent, string name, object value, Action<object> setter)
        {
            Id = id;
            Parent = parent;
            Name = name;
            this.value = value;
            this.setter = setter;
        }

        public int Id { get; }

        public Element Parent { get; }

        public string Name { get; }

        public object Value
        {
            get => value;
            set
            {
                this.value = value;
                setter?.Invoke(value);
            }
        }
    }
}
