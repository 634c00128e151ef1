/*
 * Declares an attribute that marks properties; it holds no data and has no behavior.
 */
using System;

namespace Brivitro.CommonModels.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class DateTimeUtcAttribute : Attribute
{
}
