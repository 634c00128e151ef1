/*
 * Contract for objects that raise a plain EventHandler named Changed.
 */
using System;

namespace Brivitro.App.Tools.ERD.Canvas
{
    public interface IChangeable
    {
        event EventHandler Changed;
    }
}
