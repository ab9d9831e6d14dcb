using System.Threading.Tasks;

namespace Leaf.Parallel
{
  /// <summary>
  /// The result type of a routine that returns nothing.
  /// </summary>
  public sealed class NVoid
  {
  }

  /// <summary>
  /// What Execute returns: the state that was passed in and the routine's coming result.
  /// </summary>
  public class NResult<T, TState>
  {
    private readonly Task<T> task;

    internal NResult(Task<T> task, TState state)
    {
      this.task = task;
      State = state;
    }

    public TState State { get; private set; }

    /// <summary>
    /// Waits for the routine to end and returns its result, or throws what the routine threw.
    /// </summary>
    public T Value
    {
      get
      {
        return task.GetAwaiter().GetResult();
      }
    }
  }
}
