namespace Brivitro.SSISConnector.DtsxParser
{
  /// <summary>
  /// Marks whether a connection is read from as a source or written to as a destination, or the
  /// kind of a connection that is neither (a .NET provider, a local variable, a test connection).
  /// </summary>
  public enum ConnectionTypeEnum
  {
    SOURCE,
    DESTINATION,
    DotnetProvider,
    Local_Variable,
    Test_Connection
  }
}
