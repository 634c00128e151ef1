// Stand-in for the Sap.Data.Hana.Core package: one server error carried by a HanaException.
namespace Sap.Data.Hana
{
    public sealed class HanaError
    {
        public HanaError(int nativeError, string message)
        {
            NativeError = nativeError;
            Message = message;
        }

        public int NativeError { get; }

        public string Message { get; }

        public override string ToString()
        {
            return Message;
        }
    }
}
