/*
 * Runs an index range, or a sequence's items, in parallel by cutting the inclusive range into at
 * most ThreadCount contiguous parts, running each part on its own Task and blocking until all of
 * them finish. The merging overloads fold each part starting from defaultValue, then fold the part
 * results in order with mergingRoutine, so the seed enters once per part. ForEach copies the
 * sequence to an array and loops over its indices through For.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Leaf.Parallel
{
  /// <summary>
  /// Splits start..end, both included, into ThreadCount contiguous parts, each run as a Task.
  /// </summary>
  public class NTaskLoopStrategy : IParallelLoopStrategy
  {
    public NTaskLoopStrategy()
    {
      ThreadCount = Environment.ProcessorCount;
    }

    public int ThreadCount { get; set; }

    public void For(int start, int end, NIndexedCallDel<int> individualRoutine)
    {
      RunParts<NVoid>(start, end, (from, to) =>
        {
          for (var i = from; i <= to; i++)
          {
            individualRoutine((int)i);
          }
          return null;
        });
    }

    public T For<T>(int start, int end, Func<int, T> individualRoutine, Func<T, T, T> mergingRoutine, T defaultValue)
    {
      var results = RunParts(start, end, (from, to) =>
        {
          var result = defaultValue;
          for (var i = from; i <= to; i++)
          {
            result = mergingRoutine(result, individualRoutine((int)i));
          }
          return result;
        });
      // No parts, which happens when end is below start, gives back the seed.
      return results.Length == 0 ? defaultValue : results.Aggregate(mergingRoutine);
    }

    public void ForEach<T>(IEnumerable<T> enumerable, NStateCallDel<T> callerRoutine)
    {
      // An empty sequence gives For(0, -1), which runs nothing.
      var items = enumerable.ToArray();
      For(0, items.Length - 1, i => callerRoutine(items[i]));
    }

    public T2 ForEach<T1, T2>(IEnumerable<T1> enumerable, Func<T1, T2> callerRoutine, Func<T2, T2, T2> mergingRoutine, T2 defaultValue)
    {
      var items = enumerable.ToArray();
      return For(0, items.Length - 1, i => callerRoutine(items[i]), mergingRoutine, defaultValue);
    }

    /// <summary>
    /// Runs part(from, to) on a Task for each part and returns the parts' results in order; none
    /// where end is below start.
    /// </summary>
    private T[] RunParts<T>(int start, int end, Func<long, long, T> part)
    {
      // Counting in long keeps end - start + 1 from overflowing for wide int ranges.
      var count = Math.Max(0, (long)end - start + 1);
      var parts = (int)Math.Min(ThreadCount, count);
      var tasks = new Task<T>[parts];
      for (var k = 0; k < parts; k++)
      {
        // Integer division spreads the remainder. For example, count 10 in 4 parts gives [0,1],
        // [2,4], [5,6] and [7,9].
        var from = start + count * k / parts;
        var to = start + count * (k + 1) / parts - 1;
        // from and to are declared inside the loop, so each lambda captures its own pair.
        tasks[k] = Task.Run(() => part(from, to));
      }
      // An exception from any part is rethrown here.
      return Task.WhenAll(tasks).GetAwaiter().GetResult();
    }
  }
}
