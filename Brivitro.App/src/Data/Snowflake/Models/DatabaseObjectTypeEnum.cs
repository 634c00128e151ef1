using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.Snowflake.Models;

/// <summary>
/// Kinds of Snowflake objects as the import stores them.
/// </summary>
public static class DatabaseObjectTypeEnum
{
	/// <summary>
	/// Stages are imported as structures (a place files are read from).
	/// </summary>
	public static bool IsStage(SharedObjectTypeEnum.ObjectType? objectType)
	{
		return objectType == SharedObjectTypeEnum.ObjectType.Structure;
	}
}
