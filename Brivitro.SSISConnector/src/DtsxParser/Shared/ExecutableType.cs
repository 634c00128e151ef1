/*
 * Maps a stock container type string onto a loop or sequence enum value, and gives null for
 * anything it does not recognise.
 */
namespace Brivitro.SSISConnector.DtsxParser.Shared
{
  public class ExecutableType
  {
    public enum ExecutableTypeEnum
    {
      FOREACHLOOP,
      FORLOOP,
      SEQUENCE
    }

    /// <summary>
    /// Matching is exact and case-sensitive. "STOCK:FORLOOP" yields FORLOOP, but "stock:forloop",
    /// any other prefix, null or empty input all return null.
    /// </summary>
    public static ExecutableTypeEnum? ConvertExecutableTypeStringToEnum(string executableTypeValue)
    {
      if (string.IsNullOrEmpty(executableTypeValue))
      {
        return default(ExecutableTypeEnum?);
      }
      if (executableTypeValue.Equals("STOCK:FORLOOP"))
      {
        return ExecutableTypeEnum.FORLOOP;
      }
      else if (executableTypeValue.Equals("STOCK:FOREACHLOOP"))
      {
        return ExecutableTypeEnum.FOREACHLOOP;
      }
      else if (executableTypeValue.Equals("STOCK:SEQUENCE"))
      {
        return ExecutableTypeEnum.SEQUENCE;
      }
      else
      {
        return default(ExecutableTypeEnum?);
      }
    }
  }
}
