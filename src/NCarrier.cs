/*
 * Adapts delegates to other shapes. Some Carry overloads wrap a call so it takes and ignores one
 * extra argument. The rest bind trailing arguments to values fixed when Carry runs, so the
 * returned delegate takes fewer parameters. NParallel.Execute uses the first two overloads to fit
 * parameterless routines into the state-taking Execute of IParallelStrategy.
 */
using System;

namespace Leaf.Parallel
{
  public static class NCarrier
  {

    #region Carrier and others

    /// <summary>
    /// The argument is ignored, so whatever state the strategy supplies, including null, has no
    /// effect on the call.
    /// </summary>
    public static NStateCallDel<T> Carry<T>(NVoidCallDel call)
    {
      return (T obj)=>
        {
          call();
        };
    }

    /// <summary>
    /// T is the result type and T1 the ignored argument type, so Carry&lt;T, NVoid&gt;(routine)
    /// yields Func&lt;NVoid, T&gt;.
    /// </summary>
    public static Func<T1,T> Carry<T,T1>(Func<T> call)
    {
      return (T1 obj) =>
      {
        return call();
      };
    }

    public static Func< TResult> Carry<T1,TResult>( Func<T1, TResult> call, T1 defaultT1 )
    {
      return ()=>
      {
        return call(defaultT1);
      };
    }

    public static Func< TResult > Carry<T1,T2,TResult>( Func<T1,T2,TResult > call, T1 defaultT1, T2 defaultT2 )
    {
      return ()=>
      {
        return call(defaultT1,defaultT2);
      };
    }


    /// <summary>
    /// Binds only the last argument. For add = (a, b) =&gt; a + b, Carry(add, 5) gives f, where
    /// f(2) calls add(2, 5) and returns 7; the bound value is captured once and reused on every
    /// call.
    /// </summary>
    public static Func<T1, TResult > Carry<T1,T2,TResult>( Func<T1,T2,TResult > call, T2 defaultT2)
    {
      return (T1 t1)=>
      {
        return call(t1,defaultT2);
      };
    }

    public static Func< TResult > Carry<T1,T2,T3,TResult>( Func<T1,T2,T3,TResult > call, T1 defaultT1, T2 defaultT2, T3 defaultT3 )
    {
      return ()=>
      {
        return call(defaultT1,defaultT2,defaultT3);
      };
    }


    public static Func<T1, TResult > Carry<T1,T2,T3,TResult>( Func<T1,T2,T3,TResult > call, T2 defaultT2, T3 defaultT3 )
    {
      return (T1 t1)=>
      {
        return call(t1,defaultT2,defaultT3);
      };
    }


    public static Func<T1,T2, TResult > Carry<T1,T2,T3,TResult>( Func<T1,T2,T3,TResult > call, T3 defaultT3 )
    {
      return (T1 t1, T2 t2)=>
      {
        return call(t1,t2,defaultT3);
      };
    }
    

    public static Func< TResult > Carry<T1,T2,T3,T4,TResult>( Func<T1,T2,T3,T4,TResult > call, T1 defaultT1, T2 defaultT2, T3 defaultT3, T4 defaultT4 )
    {
      return ()=>
      {
        return call(defaultT1,defaultT2,defaultT3,defaultT4);
      };
    }


    public static Func<T1, TResult > Carry<T1,T2,T3,T4,TResult>( Func<T1,T2,T3,T4,TResult > call, T2 defaultT2, T3 defaultT3, T4 defaultT4 )
    {
      return (T1 t1)=>
      {
        return call(t1,defaultT2,defaultT3,defaultT4);
      };
    }


    public static Func<T1,T2, TResult > Carry<T1,T2,T3,T4,TResult>( Func<T1,T2,T3,T4,TResult > call, T3 defaultT3, T4 defaultT4 )
    {
      return (T1 t1, T2 t2)=>
      {
        return call(t1,t2,defaultT3,defaultT4);
      };
    }


    public static Func<T1,T2,T3, TResult > Carry<T1,T2,T3,T4,TResult>( Func<T1,T2,T3,T4,TResult > call, T4 defaultT4 )
    {
      return (T1 t1, T2 t2 ,T3 t3)=>
      {
        return call(t1,t2,t3,defaultT4);
      };
    }
    #endregion
  }
}
