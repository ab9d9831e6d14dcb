using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Leaf.Parallel
{
  /// <summary>
  /// Selects how completion and error callbacks are delivered.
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

  /// <summary>
  /// Entry points that hand on to the current strategies.
  /// </summary>
  public static class NParallel
  {
    /// <summary>
    /// Runs Execute. Set its ExceptionDel to hear of errors, or hand in another strategy.
    /// </summary>
    public static IParallelStrategy Strategy { get; set; } = new NTaskStrategy();

    /// <summary>
    /// Runs For and ForEach. Set its ThreadCount, or hand in another strategy.
    /// </summary>
    public static IParallelLoopStrategy LoopStrategy { get; set; } = new NTaskLoopStrategy();

    /// <summary>
    /// Both forms return at once while the routine runs in the background.
    /// </summary>
    public static NResult<NVoid, NVoid> Execute(NVoidCallDel routine)
    {
      return Strategy.Execute<NVoid>(NCarrier.Carry<NVoid>(routine), null, null, CallbackMode.Local, null);
    }

    public static NResult<T, NVoid> Execute<T>(Func<T> routine)
    {
      return Strategy.Execute<T, NVoid>(NCarrier.Carry<T, NVoid>(routine), null, null, CallbackMode.Local, null);
    }

    public static void For(int start, int end, NIndexedCallDel<int> individualRoutine)
    {
      LoopStrategy.For(start, end, individualRoutine);
    }

    public static T For<T>(int start, int end, Func<int, T> individualRoutine, Func<T, T, T> mergingRoutine, T defaultValue = default(T))
    {
      return LoopStrategy.For(start, end, individualRoutine, mergingRoutine, defaultValue);
    }

    public static void ForEach<T>(IEnumerable<T> enumerable, NStateCallDel<T> callerRoutine)
    {
      LoopStrategy.ForEach(enumerable, callerRoutine);
    }

    public static T2 ForEach<T1, T2>(IEnumerable<T1> enumerable, Func<T1, T2> callerRoutine, Func<T2, T2, T2> mergingRoutine, T2 defaultValue)
    {
      return LoopStrategy.ForEach(enumerable, callerRoutine, mergingRoutine, defaultValue);
    }
  }
}
