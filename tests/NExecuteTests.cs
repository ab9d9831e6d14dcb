/*
 * Tests background execution, Local delivery of results and exceptions, Manual's absence of
 * callbacks, and Auto's posting through the caller's SynchronizationContext.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Leaf.Parallel.Tests
{
  public class NExecuteTests
  {
    [Fact]
    public void ExecuteRunsFunctionsAndActionsInTheBackground()
    {
      var gate = new ManualResetEventSlim();
      // The routine blocks on the gate until the test sets it, so Execute must return before the
      // routine ends. If the gate is never set, the routine returns 0 after 5000 ms.
      var function = NParallel.Execute(() => gate.Wait(5000) ? 42 : 0);
      gate.Set();
      Assert.Equal(42, function.Value);

      var ran = false;
      var action = NParallel.Execute(() => { ran = true; });
      // Reading Value waits for the action to finish.
      _ = action.Value;
      Assert.True(ran);
    }

    [Fact]
    public void LocalCallbacksGetTheResultOrTheException()
    {
      var strategy = new NTaskStrategy();
      var results = new List<int>();
      var errors = new List<Exception>();
      // Both exception callbacks add to the same list, so each failure is recorded twice.
      strategy.ExceptionDel = errors.Add;

      Assert.Equal(5, strategy.Execute<int, int>(s => s + 1, results.Add, errors.Add, CallbackMode.Local, 4).Value);
      Assert.Equal(new[] { 5 }, results);

      var failure = new InvalidOperationException("boom");
      var failed = strategy.Execute<int, int>(s => { throw failure; }, results.Add, errors.Add, CallbackMode.Local, 0);
      Assert.Same(failure, Assert.Throws<InvalidOperationException>(() => failed.Value));
      Assert.Equal(new[] { failure, failure }, errors);
      // A failed routine must not reach the result callback.
      Assert.Equal(new[] { 5 }, results);
    }

    [Fact]
    public void ManualCallsNoCallback()
    {
      var strategy = new NTaskStrategy();
      var calls = 0;
      strategy.ExceptionDel = exc => calls++;

      var result = strategy.Execute<int, int>(s => s * 2, r => calls++, exc => calls++, CallbackMode.Manual, 3);
      var failed = strategy.Execute<int, int>(s => { throw new InvalidOperationException(); }, r => calls++, exc => calls++, CallbackMode.Manual, 3);
      Assert.Equal(6, result.Value);
      Assert.Throws<InvalidOperationException>(() => failed.Value);
      // Zero shows that neither callback nor ExceptionDel ran, while Value still returned the
      // result or threw.
      Assert.Equal(0, calls);
    }

    [Fact]
    public void AutoPostsTheCallbackThroughTheCallersContext()
    {
      var context = new NCountingContext();
      var previous = SynchronizationContext.Current;
      // Execute captures SynchronizationContext.Current, so the counting context must be installed
      // first.
      SynchronizationContext.SetSynchronizationContext(context);
      try
      {
        var delivered = 0;
        var done = new ManualResetEventSlim();
        new NTaskStrategy().Execute<int, int>(s => s + 1, r => { delivered = r; done.Set(); }, null, CallbackMode.Auto, 1);
        // The callback is posted asynchronously, so the test waits on the event instead of on
        // Value.
        Assert.True(done.Wait(5000));
        Assert.Equal(2, delivered);
        Assert.Equal(1, context.Posts);
      }
      finally
      {
        // Restores the thread's previous context so later tests are unaffected.
        SynchronizationContext.SetSynchronizationContext(previous);
      }
    }

    private class NCountingContext : SynchronizationContext
    {
      public int Posts;

      public override void Post(SendOrPostCallback callback, object state)
      {
        Interlocked.Increment(ref Posts);
        base.Post(callback, state);
      }
    }
  }
}
