/*
 * Parameterless marker attribute, allowed once per class; XmlCommentObject carries it.
 */
using System;

namespace Brivitro.Import.Tools.CommandLine.Attributes;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class XmlObjectCommentAttribute : Attribute
{
    public XmlObjectCommentAttribute() { }
}
