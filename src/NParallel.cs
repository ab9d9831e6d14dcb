using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Leaf.Parallel
{
  /// <summary>
  /// Selects how completion and error callbacks are delivered; the shown code does not use these
  /// values itself.
  /// </summary>
  public enum CallbackMode
  {
    Local,

    Manual,

    Queue,

    Auto
  }

  public delegate void NVoidCallDel();
  public delegate void NStateCallDel<T>(T state);
  public delegate void NResultDel<T>(T result);
  public delegate void NExceptionDel(Exception exc);
  public delegate void NIndexedCallDel<T>(T index);
}
