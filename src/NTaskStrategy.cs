using System;
using System.Threading;
using System.Threading.Tasks;

namespace Leaf.Parallel
{
  /// <summary>
  /// Runs each routine as a Task and delivers its callbacks as the callbackMode says.
  /// </summary>
  public class NTaskStrategy : IParallelStrategy
  {
    public NExceptionDel ExceptionDel { get; set; }

    public NResult<T, TState> Execute<T, TState>(Func<TState, T> asyncRoutine, NResultDel<T> callbackRoutine, NExceptionDel exceptionRoutine, CallbackMode callbackMode, TState state)
    {
      var context = SynchronizationContext.Current;
      var task = Task.Run(() =>
        {
          T result;
          try
          {
            result = asyncRoutine(state);
          }
          catch (Exception exc)
          {
            Deliver(callbackMode, context, () =>
              {
                exceptionRoutine?.Invoke(exc);
                ExceptionDel?.Invoke(exc);
              });
            throw;
          }
          Deliver(callbackMode, context, () => callbackRoutine?.Invoke(result));
          return result;
        });
      return new NResult<T, TState>(task, state);
    }

    public NResult<NVoid, T> Execute<T>(NStateCallDel<T> asyncRoutine, NVoidCallDel callbackRoutine, NExceptionDel exceptionRoutine, CallbackMode callbackMode, T state)
    {
      return Execute<NVoid, T>(s =>
        {
          asyncRoutine(s);
          return null;
        }, result => callbackRoutine?.Invoke(), exceptionRoutine, callbackMode, state);
    }

    /// <summary>
    /// Local runs the callback on this worker, Queue as a thread pool item of its own, Auto through
    /// the caller's SynchronizationContext where there was one (else as Local), Manual not at all.
    /// </summary>
    private static void Deliver(CallbackMode callbackMode, SynchronizationContext context, NVoidCallDel callback)
    {
      if (callbackMode == CallbackMode.Queue)
      {
        ThreadPool.QueueUserWorkItem(s => callback());
      }
      else if (callbackMode == CallbackMode.Auto && context != null)
      {
        context.Post(s => callback(), null);
      }
      else if (callbackMode != CallbackMode.Manual)
      {
        callback();
      }
    }
  }
}
