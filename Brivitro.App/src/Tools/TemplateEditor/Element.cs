using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.TemplateEditor
{
    /// <summary>
    /// A part of a template as the template editor shows it: a node of a tree with its child parts
    /// and its editable values. Initialize numbers the parts depth first (each part and each value
    /// takes the next id) and names them; the tree is not serialized with the template.
    /// </summary>
    public class Element
    {
        [XmlIgnore]
        public int Id { get; private set; }

        [XmlIgnore]
        public Element Parent { get; private set; }

        [XmlIgnore]
        public string Name { get; private set; }

        [XmlIgnore]
        public List<Element> Children { get; } = new List<Element>();

        [XmlIgnore]
        public List<ElementProperty> Properties { get; } = new List<ElementProperty>();

        public virtual void Initialize(ref int id, Element parent, string name = null)
        {
            Id = id++;
            Parent = parent;
            Name = name ?? GetType().Name;
            Children.Clear();
            Properties.Clear();
        }

        /// <summary>
        /// Adds a child part under the name; a missing part is skipped.
        /// </summary>
        protected void Add(ref int id, Element child, string name)
        {
            if (child == null)
            {
                return;
            }

            child.Initialize(ref id, this, name);
            Children.Add(child);
        }

        /// <summary>
        /// Adds an editable value; the editor writes changes back through the setter.
        /// </summary>
        protected void Add(ref int id, string name, object value, Action<object> setter)
        {
            Properties.Add(new ElementProperty(id++, this, name, value, setter));
        }
    }
}
