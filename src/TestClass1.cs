/*
 * Console demos of NParallel: fire-and-forget Execute calls beside a ticking main thread, a
 * parallel For with side effects, and timings that compare parallel For and ForEach sums and
 * filters against plain sequential loops over the same values, measured in milliseconds with
 * Environment.TickCount.
 */
using System;
using System.Linq;
using System.Threading;

namespace Leaf.Parallel
{
  class TestClass1
  {
    /// <summary>
    /// Sleeps a second before returning, so the demo shows Execute returning before the work is
    /// done; for input 100 the result is 10000.
    /// </summary>
    public int Calculate1(int input)
    {
      Thread.Sleep(1000);
      return 100 * input;
    }
    public void Calculate2(int input)
    {
      Thread.Sleep(1000);
      Console.WriteLine("Calculate Result for input {0} is {1}", input, 100 * input);
    }

    public void Test1()
    {
      var input = 100;

      // Execute returns at once, so the ticks below print while Calculate2 sleeps on another
      // thread.
      NParallel.Execute(() =>
                     {
                       Calculate2(input);
                     });


      // The returned NResult is discarded, so Calculate1's value is never read; the last line
      // recomputes 100 * 100 = 10000 itself.
      NParallel.Execute( () =>
                       {
                         return Calculate1( input );
                       });

      // Ten ticks of 100 ms keep this thread busy for about a second, roughly as long as each
      // background call sleeps.
      for (var i = 0; i < 10; i++)
      {
        Thread.Sleep(100);
        Console.WriteLine("Tick {0}...", i);
      }
      Console.WriteLine("Calculate Result for input {0} is {1}", input, 100 * input);
    }


    public void Test2()
    {
      // Eleven 100 ms tasks, 0 to 10. The printed thread ids show how the work was spread.
      NParallel.For(0, 10,
                    i =>
                    {
                      Thread.Sleep(100);
                      Console.WriteLine("Task {0} on Thread {1}", i, Thread.CurrentThread.ManagedThreadId);

                    }
                    );
    }

    public void Test3()
    {
      // Sums 1/i over the index range, merging by addition, so indices 1 and 2 contribute 1 + 0.5;
      // float rounding can shift the total if partial sums are added in a different order.
      var result = NParallel.For<float>(1, 120, i => (1.0f / (i)), (i, j) => (i + j));
      Console.WriteLine("Result of 0 - 100 is {0}", result);

    }

    public void Test4()
    {
      int iTest = 8000000;
      int iLocalCount = Environment.TickCount;


      // i % 360 keeps the sine argument between 0 and 3.59 radians, so i = 361 gives sin(0.01).
      var iResult = NParallel.For<double>(1, iTest,
                              i => System.Math.Sin((i % 360) * 0.01),
                                (i, j) => i + j);

      var iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine("Result is {0} , UseTick {1} with NParallel 1", iResult, iCalc);

      iLocalCount = Environment.TickCount;
      iResult = 0;
      for (int i = 1; i <= iTest; i++)
      {
        iResult += System.Math.Sin((i % 360) * 0.01);
      }

      iCalc = Environment.TickCount - iLocalCount;


      Console.WriteLine("Result is {0} , UseTick {1} with Local", iResult, iCalc);
    }

    public void Test5()
    {
      int iTest = 20000000;

      //calculate execution time
      int iLocalCount = Environment.TickCount;


      // Only multiples of 2,000,000 print, so at most ten of the 20 million indices produce
      // output, e.g. 2000000 prints 5E-07; their order depends on scheduling.
      NParallel.For(1, iTest, (i) =>
                              {
                                if ((i % 2000000) != 0)
                                {
                                  return;
                                }
                                   
                                  var Result = ( 1.0 / (i));
                                  Console.WriteLine("{0}", Result);
                                
                              });
      var iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine();


      Console.WriteLine("UseTick {0} with NParallel", iCalc);



      iLocalCount = Environment.TickCount;
      // The sequential loop prints the same ten values in ascending index order, from 5E-07 down
      // to 5E-08.
      for (int i = 1; i <= iTest; i++)
      {
        if ((i % 2000000) != 0)
        {
          continue;
        }
        var Result = (1.0 / (i));
        Console.WriteLine("{0}", Result);
      }
      iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine("UseTick {0} with Local", iCalc);
    }

    public void Test6()
    {
      int iTest = 20000000;


      //calculate execution time
      int iLocalCount = Environment.TickCount;


      // Enumerable.Range(1, iTest) yields 1 to 20,000,000, so ForEach sees exactly the ten
      // multiples that the sequential loop below prints.
      NParallel.ForEach(Enumerable.Range(1, iTest), (i) =>
                              {
                                if ((i % 2000000) != 0)
                                {
                                  return;
                                }

                                var Result = (1.0 / (i));
                                Console.WriteLine("{0}", Result);

                              });
      var iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine();


      Console.WriteLine("UseTick {0} with NParallel Foreach", iCalc);



      iLocalCount = Environment.TickCount;
      foreach (var i in Enumerable.Range(1, iTest))
      {
        if ((i % 2000000) != 0)
        {
          continue;
        }
        var Result = (1.0 / (i));
        Console.WriteLine("{0}", Result);
      }
      iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine("UseTick {0} with Local", iCalc);

    }

    public void Test7()
    {
      int iTest = 8000000;
      double result = 0;
      //calculate execution time
      int iLocalCount = Environment.TickCount;


      // The merge adds partial results, and the literal 0 becomes the double default value; i %
      // 360 bounds the inner sine's argument before that result is scaled by 360.
      double result1 = NParallel.ForEach<int, double>(Enumerable.Range(1, iTest), (i) =>
                                                      {
                                                        return (System.Math.Sin((System.Math.Sin((i % 360) * 0.01) * 360)));

                                                      }, (sumLocal, next) => { return sumLocal + next; }, 0);
      var iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine();


      // Format index {1} puts the result first, although iCalc is passed first.
      Console.WriteLine("Result {1} ,UseTick {0} with NParallel Foreach", iCalc, result1);



      result = 0;
      iLocalCount = Environment.TickCount;
      foreach (var i in Enumerable.Range(1, iTest))
      {
        var Result = System.Math.Sin((System.Math.Sin((i % 360) * 0.01) * 360));
        result += Result;
      }
      iCalc = Environment.TickCount - iLocalCount;
      Console.WriteLine("Result {1} , UseTick {0} with Local", iCalc, result);

    }

  }
}
