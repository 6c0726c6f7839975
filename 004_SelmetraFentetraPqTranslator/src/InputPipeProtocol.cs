using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Reader processor uses this class to replace normal
/// streaming read operation with messages exchange.
/// This class extends Stream instead of AbstractReader as
/// input source can be both - InputSplitter and InputPipeProtocol,
/// see InputReader.
///
/// PipeMessage and this class facitate message exchange via pipe.
///
/// Main reason not to use built-in pipe read instead of messaging
/// is to prevent deadlock when large data chunks are send. Internally
/// pipe is buffered and when exceeded, write blocks till reader consumes
/// data.
///
/// Message exchange per message:
/// 1. writer sends 7B header via pipe
/// 2. writer sends payload with via pipe
/// 3. reader reads 7B header
/// 4. reader reads payload as per header
/// </summary>
class InputPipeProtocol : Stream
{
    readonly ILogger log = Log.ForContext<InputPipeProtocol>();
    readonly NamedPipeClientStream pipe;
        
    /// <summary>
    /// Buff for internal io
    /// </summary>
    readonly byte[] headerBuf = new byte[InputPipeMessageHeader.Size];
    /// <summary>
    /// Reusable header object for input headers verification
    /// </summary>
    readonly InputPipeMessageHeader header = new InputPipeMessageHeader(0xffff, 0, 0);
    /// <summary>
    /// Buffer for one message payload
    /// </summary>
    readonly byte[] payloadBuf;
    /// <summary>
    /// Read position within payload
    /// </summary>
    int payloadPos = 0;
    /// <summary>
    /// We record lenght here but size is defined by input file which is
    /// not known by parquetizer.
    /// </summary>
    long length;

    public InputPipeProtocol(NamedPipeClientStream pipe, int messageSize)
    {
        this.pipe = pipe;
        // Payload buffer size fixes the largest message; a header Len above messageSize fails the
        // payload read.
        this.payloadBuf = new byte[messageSize];
    }

    public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        int remaining = count;
        int bufferPos = offset; 
        while (remaining > 0)
        {
            //need to read the next message from pipe (read same)
            if (this.payloadPos >= this.header.Len)
            {
                if (this.header.IsEof)
                {
                    break;
                }
                        
                await this.ReadFromPipeAsync(cancellationToken);
            }

            int availableBytes = this.header.Len - this.payloadPos;
            int copyBytes = Math.Min(remaining, availableBytes);
            //serve from current payload
            Array.Copy(this.payloadBuf, this.payloadPos, buffer, bufferPos, copyBytes);
            bufferPos += copyBytes;
            this.payloadPos += copyBytes;
            Position += copyBytes;
            remaining -= copyBytes;

            //empty read serving but EOF set -> finish read
            if (copyBytes == 0 && header.IsEof)
            {
                break;
            }
        }

        // Returns 0 only after EOF, which callers treat as end of stream.
        return bufferPos - offset; //return actually copied count
    }

    async Task ReadFromPipeAsync(CancellationToken cancellationToken)
    {
        try
        {
            //read header
            this.log.Verbose("pipe reading header");
            // A pipe read may return fewer bytes than asked, so it is repeated until the header is
            // complete; only the end of the stream leaves it short.
            int read = await this.pipe.ReadAtLeastAsync(this.headerBuf, this.headerBuf.Length, false, cancellationToken);
            if (read != this.headerBuf.Length)
            {
                throw new Exception($"not enough data for header, expected {this.headerBuf.Length} received {read}");
            }

            //verify sequence number by checking expected value
            UInt16 nextSeq = this.header.NextSeq;
            // The expected seq is taken before Set overwrites the previous header.
            this.header.Set(this.headerBuf);
            if (this.header.Seq != nextSeq)
            {
                throw new Exception($"sequence number mismatch, {this.header.Seq} received but {nextSeq} expected");
            }

            //read payload
            this.log.Verbose($"pipe reading payload {this.header.Len}B for header #{this.header.Seq}");
            if (this.header.Len > 0)
            {
                // The payload is read until complete in the same way.
                int len = await this.pipe.ReadAtLeastAsync(this.payloadBuf.AsMemory(0, this.header.Len), this.header.Len, false, cancellationToken);
                if (len != this.header.Len)
                {
                    throw new Exception($"not enough payload data, expected {this.header.Len} received {len}");
                }
            }
            this.payloadPos = 0;
            this.log.Verbose("pipe read finished");

            this.length += this.header.Len;
        }
        catch (Exception ex)
        {
            // All failures, including cancellation, are wrapped in PipeException.
            throw new PipeException("read failed", ex);
        }
    }

    public override void Flush()
    {
        throw new NotImplementedException();
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        throw new NotImplementedException();
    }

    public override void SetLength(long value)
    {
        throw new NotImplementedException();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        throw new NotImplementedException();
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        throw new NotImplementedException();
    }

    public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        throw new NotImplementedException();
    }

    public override bool CanRead => true;
    public override bool CanSeek => false;
    public override bool CanWrite => false;
    /// <summary>
    /// Grows as messages arrive, so it reflects only the bytes received so far.
    /// </summary>
    public override long Length => this.length;
    public override long Position { get; set; }
}
