/*
 * Declares an attribute that attaches a text value to a property.
 */
using System;

namespace Brivitro.Import.Tools.CommandLine.Attributes
{
    /// <summary>
    /// AllowMultiple lets one property carry several of these, each with its own Value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class XmlCommentAttribute : Attribute
    {
        public XmlCommentAttribute(string value)
        {
            Value = value;
        }
        public string Value { get; set; }
    }
}
