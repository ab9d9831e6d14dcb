/*
 * Contract that NParallel.For and ForEach hand on to: a routine per index or item, either for side
 * effects or returning values combined by a merging routine.
 */
using System;
using System.Collections.Generic;

namespace Leaf.Parallel
{
    public interface IParallelLoopStrategy
    {
      void For( int start, int end, NIndexedCallDel<int> individualRoutine );
      T For<T>( int start, int end, Func<int,T> individualRoutine, Func<T,T,T> mergingRoutine, T defaultValue );
      void ForEach<T>( IEnumerable<T> enumerable, NStateCallDel<T> callerRoutine );
      T2 ForEach<T1,T2>( IEnumerable<T1> enumerable, Func<T1,T2> callerRoutine, Func<T2,T2,T2> mergingRoutine, T2 defaultValue );

      int ThreadCount { get; set; }
    }
}
