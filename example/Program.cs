namespace Leaf.Parallel
{
  /// <summary>
  /// Runs the demos of TestClass1 in order.
  /// </summary>
  class Program
  {
    static void Main()
    {
      var demo = new TestClass1();
      demo.Test1();
      demo.Test2();
      demo.Test3();
      demo.Test4();
      demo.Test5();
      demo.Test6();
      demo.Test7();
    }
  }
}
