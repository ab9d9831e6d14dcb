/*
 * Tests the loop methods. Each index must be reached exactly once with end included, merged
 * results must equal plain sums, the seed must be added once per part, and an empty range must run
 * nothing.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Xunit;

namespace Leaf.Parallel.Tests
{
  public class NLoopTests
  {
    [Fact]
    public void ForReachesEveryIndexOnceEndIncluded()
    {
      var hits = new int[12];
      NParallel.For(2, 11, i => Interlocked.Increment(ref hits[i]));
      // Indices 0 and 1 lie below start and stay at zero.
      Assert.Equal(new[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, hits);
    }

    [Fact]
    public void MergingForEqualsThePlainSum()
    {
      // Range(-3, 104) covers -3 through 100, the same span as the loop.
      Assert.Equal(Enumerable.Range(-3, 104).Sum(), NParallel.For(-3, 100, i => i, (a, b) => a + b));
    }

    [Fact]
    public void ForEachReachesEveryItemOnce()
    {
      var items = new[] { "a", "b", "c", "d", "e" };
      var seen = new ConcurrentBag<string>();
      NParallel.ForEach(items, seen.Add);
      Assert.Equal(items, seen.OrderBy(item => item));
    }

    [Fact]
    public void MergingForEachEqualsThePlainSum()
    {
      Assert.Equal(10, NParallel.ForEach(new[] { "a", "bb", "ccc", "dddd" }, item => item.Length, (a, b) => a + b, 0));
    }

    [Fact]
    public void SeedIsAddedOncePerPart()
    {
      var strategy = new NTaskLoopStrategy { ThreadCount = 4 };
      // 1..100 in 4 parts, each seeded with 1000, gives 5050 + 4000.
      Assert.Equal(5050 + 4 * 1000, strategy.For(1, 100, i => i, (a, b) => a + b, 1000));
      // Two indices allow only two parts, so the seed is added twice.
      Assert.Equal(3 + 2 * 1000, strategy.For(1, 2, i => i, (a, b) => a + b, 1000));
    }

    [Fact]
    public void EmptyRangeRunsNothingAndReturnsTheSeed()
    {
      var strategy = new NTaskLoopStrategy();
      var ran = false;
      // An end below start makes an empty range.
      strategy.For(5, 4, i => ran = true);
      Assert.False(ran);
      Assert.Equal(1000, strategy.For(5, 4, i => i, (a, b) => a + b, 1000));
    }
  }
}
