/*
 * Builds a Parquet writer object for a requested library and codec, using fallbacks from app
 * configuration when a choice yields nothing. The extension methods map the tool's own codec enum
 * onto the Parquet.Net and ParquetSharp enums. CreatePrivate forms an ordered list of library
 * types and an ordered list of codecs, each with the requested value first and the configured
 * fallback appended if not already present. It tries the pairs in that order, types outer and
 * codecs inner, and returns the first parquetizer created. The first success is logged at
 * Information level once per factory instance, and every success at Debug.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator
{
  public static class ParquetCompressionMethodExtension
  {
    /// <summary>
    /// Every defined method maps to a Parquet.Net codec. Only Unknown throws.
    /// </summary>
    public static bool TryGetParquetNetCompressionMethod(this ParquetCompressionMethod method, out Parquet.CompressionMethod netMethod)
    {
      switch (method)
      {
        case ParquetCompressionMethod.None: 
          netMethod = Parquet.CompressionMethod.None; 
          return true;
        case ParquetCompressionMethod.Snappy: 
          netMethod = Parquet.CompressionMethod.Snappy; 
          return true;
        case ParquetCompressionMethod.Gzip: 
          netMethod = Parquet.CompressionMethod.Gzip; 
          return true;
        case ParquetCompressionMethod.Brotli: 
          netMethod = Parquet.CompressionMethod.Brotli; 
          return true;
        case ParquetCompressionMethod.Zstd: 
          netMethod = Parquet.CompressionMethod.Zstd; 
          return true;
        default:
          throw new ArgumentOutOfRangeException(nameof(method), method, null);
      }
    }

    /// <summary>
    /// Unknown and any undefined value throw instead of returning false; None maps to
    /// ParquetSharp's Uncompressed.
    /// </summary>
    public static bool TryGetParquetSharpCompressionMethod(this ParquetCompressionMethod method, out ParquetSharp.Compression sharpMethod)
    {
      switch (method)
      {
        case ParquetCompressionMethod.None: 
          sharpMethod = ParquetSharp.Compression.Uncompressed; 
          return true;
        case ParquetCompressionMethod.Snappy: 
          sharpMethod = ParquetSharp.Compression.Snappy; 
          return true;
        case ParquetCompressionMethod.Gzip: 
          sharpMethod = ParquetSharp.Compression.Gzip; 
          return true;
        case ParquetCompressionMethod.Brotli: 
          sharpMethod = ParquetSharp.Compression.Brotli; 
          return true;
        case ParquetCompressionMethod.Zstd: 
          sharpMethod = ParquetSharp.Compression.Zstd; 
          return true;
        default:
          throw new ArgumentOutOfRangeException(nameof(method), method, null);
      }
    }
  }


  public class ParquetizerFactory
  {
    private readonly ILogger log = Serilog.Log.ForContext<ParquetizerFactory>();
    private readonly TempFileProvider tempFileProvider;
    private readonly ParquetizerType fallbackParquetizerType;
    private readonly ParquetCompressionMethod fallbackCompressionMethod;
    private bool firstEver = true;

    
    /// <summary>
    /// Reads the fallback type and codec from AppConfig once; every later Create call uses these
    /// stored values.
    /// </summary>
    public ParquetizerFactory(TempFileProvider tempFileProvider)
    {
      this.tempFileProvider = tempFileProvider;
      var appConfig = new AppConfig();
      fallbackParquetizerType = appConfig.GetFallbackParquetizerType();
      fallbackCompressionMethod = appConfig.GetFallbackParquetizerCompressionMethod();
    }


    public Parquetizer Create(ParquetizerType type, ParquetCompressionMethod compression, CancellationToken cancellationToken)
    {
      return CreatePrivate(type, compression, cancellationToken);
    }

    
    private Parquetizer CreatePrivate(ParquetizerType type, ParquetCompressionMethod compression, CancellationToken cancellationToken)
    {
      var types = new List<ParquetizerType>();
      var methods = new List<ParquetCompressionMethod>();

      switch (type)
      {
        // Auto is resolved to Net here, so Sharp is tried after it only if Sharp is the configured
        // fallback.
        case ParquetizerType.Auto:
          types.Add(ParquetizerType.Net);
          break;
        case ParquetizerType.Net:
          types.Add(type);
          break;
        case ParquetizerType.Sharp:
          types.Add(type);
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(type), type, null);
      }

      // Example: requested Sharp with fallback Net gives [Sharp, Net]; requested Net with fallback
      // Net gives just [Net].
      if (!types.Contains(fallbackParquetizerType))
        types.Add(fallbackParquetizerType);

      // Unknown is never added, so an unset codec leaves only the fallback; requested Zstd with
      // fallback Snappy gives [Zstd, Snappy], and Snappy with fallback Snappy gives [Snappy].
      if (compression != ParquetCompressionMethod.Unknown) methods.Add(compression);
      if (!methods.Contains(fallbackCompressionMethod)) methods.Add(fallbackCompressionMethod);

      // Set once a ParquetSharp creation fails with BadImageFormatException, so the remaining
      // codecs skip Sharp instead of repeating the same load failure.
      bool bitDepthErrorDetected = false;
      
      foreach (var t in types)
      foreach (var m in methods)
      {
        switch (t)
        {
          case ParquetizerType.Net:
            
            var n = TryCreateNet(t, m, cancellationToken);
            if (n != null)
            {
              if (firstEver)
              {
                firstEver = false;
                log.Information($"{t} with {m} compression");
              }
              
              log.Debug($"{t} with {m} compression");
              return n;
            }
            
            break;
          
          case ParquetizerType.Sharp:

            try
            {
              if (!bitDepthErrorDetected)
              {
                var s = TryCreateSharp(t, m, cancellationToken);
                if (s != null)
                {
                  if (firstEver)
                  {
                    firstEver = false;
                    log.Information($"{t} with {m} compression");
                  }
                  
                  log.Debug($"{t} with {m} compression");
                  log.Warning("ParquetizerSharp used. Use ONLY FOR DEVELOPMENT, not unit-tested and also different array encoding.");
                  return s;
                }
              }
            }
            catch (BadImageFormatException e)
            {
              // The log message attributes this failure to a process that is not 64-bit.
              bitDepthErrorDetected = true;
              log.Warning(e, $"{t} can be used only in 64-bit environment");
            }
            
            break;
          
          default:
            // A configured fallback type of Auto, or any value other than Net and Sharp, ends here
            // with an exception.
            throw new ArgumentOutOfRangeException();
        }
      }

      // Reached when no type and codec pair produced a parquetizer, for example when Sharp is the
      // only type and fails to load.
      throw new Exception("failed to create parquetizer");
    }


    /// <summary>
    /// Accepts only Sharp and throws for any other type; unlike the Net variant, it passes the temp
    /// file provider on.
    /// </summary>
    private Parquetizer TryCreateSharp(ParquetizerType type, ParquetCompressionMethod compression, CancellationToken cancellationToken)
    {
      if (type == ParquetizerType.Sharp)
      {
        if (!compression.TryGetParquetSharpCompressionMethod(out var compressionMethod))
        {
          log.Warning($"{compression} compression can't be used with {type}");
          return null;
        }            

        return new ParquetizerSharp(cancellationToken, compressionMethod, tempFileProvider);
      }

      throw new ArgumentOutOfRangeException(nameof(type), type, null);
    }


    /// <summary>
    /// Accepts only Net; the codec mapping throws for Unknown rather than returning false.
    /// </summary>
    private Parquetizer TryCreateNet(ParquetizerType type, ParquetCompressionMethod compression, CancellationToken cancellationToken)
    {
      if (type == ParquetizerType.Net)
      {
        if (!compression.TryGetParquetNetCompressionMethod(out var compressionMethod))
        {
          log.Warning($"{compression} compression can't be used with {type}");
          return null;
        }            
      
        return new ParquetizerNet(cancellationToken, compressionMethod);
      }

      throw new ArgumentOutOfRangeException(nameof(type), type, null);
    }
  }
}
