/*
 * Describes one parameter that a rule definition accepts: its name, title, description, type and
 * an optional list of accepted values, all fixed by the constructor.
 */
using Brivitro.DataQuality.Enums;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brivitro.DataQuality.Models.JsonParsers;

public class RuleDefinitionParameter
{
    public string Name { get; }
    public string Title { get; }
    /// <summary>
    /// Type is written to JSON as its enum name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public RuleParameterType Type { get; }
    /// <summary>
    /// This is null when the constructor is given no list, since null is the default argument.
    /// </summary>
    public List<string>? AcceptedValues { get; }
    public string Description { get; }

    public RuleDefinitionParameter(string name, string title, string description, RuleParameterType type, List<string>? acceptedValues = null)
    {
        Name = name;
        Title = title;
        Type = type;
        Description = description;
        AcceptedValues = acceptedValues;
    }
}
