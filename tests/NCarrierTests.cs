/*
 * Checks that NCarrier.Carry delays the wrapped call until it is invoked and passes fixed and
 * supplied arguments through.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Leaf.Parallel.Tests
{
  public class NCarrierTests
  {
    [Fact]
    public void CarriedCallsReachTheWrappedCallWithTheirArgumentsOnlyWhenInvoked()
    {
      var calls = new List<string>();
      Func<int, string, string> call = (number, text) =>
      {
        calls.Add(number + text);
        return number + text;
      };

      var leadingFixed = NCarrier.Carry(call, 1, "a");
      var trailingFixed = NCarrier.Carry(call, "b");
      var stateCallback = NCarrier.Carry<string>(() => calls.Add("void"));
      // Carrying alone must not run the call.
      Assert.Empty(calls);

      Assert.Equal("1a", leadingFixed());
      // Only the trailing argument was fixed, so the caller supplies the leading int.
      Assert.Equal("2b", trailingFixed(2));
      stateCallback("ignored");
      Assert.Equal(new[] { "1a", "2b", "void" }, calls);
    }
  }
}
