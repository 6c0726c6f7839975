/*
 * Walks exception trees depth-first and pulls out the first meaningful HResult from them.
 */
using System;
using System.Collections.Generic;

namespace Selmetra.Fentetra.Lib.Platform.ClrTypes {
public static class ExceptionExt {
    /// <summary>
    /// Aggregate wrappers and zero codes are skipped. For example, an AggregateException around an
    /// IOException with 0x80070070 yields that code. If nothing qualifies, the top exception's own
    /// HResult is returned.
    /// </summary>
    public static int GetFirstRegularHResultError( this Exception exception ) {
        foreach( var ex in exception.EnumerateExceptions( true ) ) {
            if( ex is not AggregateException && ex.HResult != 0 ) {
                return ex.HResult;
            }
        }

        return exception.HResult;
    }


    /// <summary>
    /// Pre-order: each node comes before its children. For an AggregateException only
    /// InnerExceptions is followed, because its InnerException is the first of those and would
    /// otherwise be visited twice.
    /// </summary>
    public static IEnumerable<Exception> EnumerateExceptions( this Exception self, bool returnSelf ) {
        if( returnSelf ) {
            yield return self;
        }

        if( self is AggregateException ae ) {
            foreach( var e in ae.InnerExceptions ) {
                foreach( var ne in EnumerateExceptions( e, true ) ) {
                    yield return ne;
                }
            }
        } else if( self.InnerException != null ) {
            foreach( var ne in EnumerateExceptions( self.InnerException, true ) ) {
                yield return ne;
            }
        }
    }
}
}
