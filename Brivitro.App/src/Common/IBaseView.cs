using System;

namespace Brivitro.App.Common
{
    /// <summary>
    /// A view a presenter drives: a form or a control. It is disposed when its presenter's owner
    /// releases it.
    /// </summary>
    public interface IBaseView : IDisposable
    {
    }
}
