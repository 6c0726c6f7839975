/*
 * Maps the configured compression parallelism level to a maximum thread count.
 */
using System;

namespace Selmetra.Fentetra.PqTranslator;

public enum FelCompressionParallelism
{
    None,
    Medium,
    Maximal
}

public static class FelCompressionParallelismExt
{
    public static int GetMaxNumberOfThreads(this FelCompressionParallelism parallelism)
    {
        switch (parallelism)
        {
            case FelCompressionParallelism.Maximal:
                return Environment.ProcessorCount;
            case FelCompressionParallelism.Medium:
                // Leaves four processors free but never goes below one: 16 processors give 12, and
                // 3 give 1.
                return Math.Max(Environment.ProcessorCount - 4, 1);
            case FelCompressionParallelism.None:
                return 1;
            default:
                // Any value outside the three members, such as a cast integer, throws.
                throw new ArgumentOutOfRangeException(nameof(parallelism), parallelism, null);
        }
    }
}
