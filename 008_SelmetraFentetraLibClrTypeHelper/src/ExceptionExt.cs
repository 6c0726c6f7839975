/*
 * Walks an exception tree depth first: the exception itself, then each inner exception of an
 * AggregateException in order, or else the InnerException chain. From that walk it picks the first
 * non-zero HResult that belongs to a non-aggregate exception, and otherwise falls back to the
 * root's HResult.
 */
using System;
using System.Collections.Generic;

namespace Selmetra.Fentetra.Lib.ClrTypeHelper;

public static class ExceptionExt
{
    /// <summary>
    /// For example, an AggregateException wrapping an exception whose HResult is the disk-full code
    /// returns that code rather than the aggregate's own HResult.
    /// </summary>
    public static int GetFirstRegularHResultError(this Exception exception)
    {
        foreach (var e in exception.EnumerateExceptions(true))
        {
            // skip aggregation exception and success codes
            if (!(e is AggregateException) && e.HResult != (int)HResult.Ok)
            {
                return e.HResult;
            }
        }

        return exception.HResult;
    }


    /// <summary>
    /// This is a lazy iterator; returnSelf only controls whether the root is yielded, because
    /// descendants are always yielded.
    /// </summary>
    public static IEnumerable<Exception> EnumerateExceptions(this Exception self
      , bool returnSelf)
    {

        if (returnSelf)
        {
            yield return self;

        }

        if (self is AggregateException ae)
        {
            foreach (var inner in ae.InnerExceptions)
            {
                foreach (var ex in EnumerateExceptions(inner, true))
                {
                    yield return ex;
                }
            }
        }
        else if (self.InnerException != null)
        {
            foreach (var ex in EnumerateExceptions(self.InnerException, true))
            {
                yield return ex;
            }
        }
    }
}

public enum HResult : uint
{
    Ok = 0,
    /// <summary>
    /// Exception.HResult is an int, so this code is -2147024784 when compared as an int.
    /// </summary>
    ErrorDiskFull = 0x80070070
}
