/*
 * Describes one routine argument, and none of its string properties except Mode reads as null:
 * Name, DataType and Length fall back to empty, and Value falls back to Name. Instances come from
 * ValueOnly or WithName because the constructor is internal.
 */
namespace Parsers.Domain;

public class Parameter
{
	private string _name;
	private string _dataType;

	private string _length;
	private string _value;
	internal static readonly string ModeOut = "OUT";
	internal static readonly string ModeIn = "IN";
	internal static readonly string NameReturn = "RETURN";

	public string Name
	{
		get => _name ?? string.Empty;
		internal set => _name = value;
	}

	public string DataType
	{
		get => _dataType ?? string.Empty;
		internal set => _dataType = value;
	}

	public string Length
	{
		get => _length ?? string.Empty;
		internal set => _length = value;
	}

	public string Value
	{
		// Example: WithName("p", null) reads Value as "p", and ValueOnly(null) reads it as empty,
		// because Name is empty too.
		get => _value ?? Name;
		internal set => _value = value;
	}

	public string Mode { get; set; }

	public Table ReturnTable { get; internal set; }

	internal Parameter()
	{
	}

	internal static Parameter ValueOnly(string value)
	{
		return new Parameter
		{
			Value = value
		};
	}

	internal static Parameter WithName(string name, string value)
	{
		return new Parameter
		{
			Name = name,
			Value = value
		};
	}
}
