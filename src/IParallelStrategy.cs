/*
 * Contract for running a routine on a state in the background, with optional result and error
 * callbacks, returning an NResult handle.
 */
using System;

namespace Leaf.Parallel
{
  public interface IParallelStrategy
  {
    NResult<T, TState> Execute<T, TState>(Func<TState, T> asyncRoutine, NResultDel<T> callbackRoutine, NExceptionDel exceptionRoutine, CallbackMode callbackMode, TState state);
    NResult<NVoid, T> Execute<T>(NStateCallDel<T> asyncRoutine, NVoidCallDel callbackRoutine, NExceptionDel exceptionRoutine, CallbackMode callbackMode, T state);
    NExceptionDel ExceptionDel { get; set; }
  }

}
