// Stand-in for the QlikSense.NetSDK package: an opened app.
using System;

namespace Qlik.Engine
{
    public interface IApp : IDisposable
    {
        string GetScript();
        GenericObject GetGenericObject(string qId);
        GetTablesAndKeysResult GetTablesAndKeys(Size qWindowSize, Size qNullSize, int qCellHeight, bool qLiveMode, bool qIncludeSysVars, bool qIncludeProfiling);
    }
}
