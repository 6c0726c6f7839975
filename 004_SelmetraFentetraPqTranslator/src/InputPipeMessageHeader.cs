using System;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Helper class to prepare message header for pipe communication between writer
/// and reader. We need to send+receive messages with known length -> need to emulate
/// streaming (common for sw with max throughput).
/// </summary>
public class InputPipeMessageHeader
{
    /// <summary>
    /// Number of needed bytes for header
    /// </summary>
    public const int Size = 7;

    /// <summary>
    /// Flags in stream header
    /// </summary>
    [Flags]
    public enum EFlags : byte
    {
        /// <summary>
        /// The only defined flag; other bits of the flags byte are kept but ignored.
        /// </summary>
        Eof = 1 //end of file/stream
    }

    /// <summary>
    /// For reading
    /// </summary>
    public InputPipeMessageHeader(byte[] data)
    {
        this.Set(data);
    }
    /// <summary>
    /// For writing
    /// </summary>
    public InputPipeMessageHeader(UInt16 seq, Int32 len, EFlags flags)
    {
        this.Seq = seq;
        this.Len = len;
        this.Flags = flags;
    }

    /// <summary>
    /// Set and deserialise from byte array. No allocations takes place.
    /// </summary>
    public void Set(byte[] data)
    {
        // Layout is 2 bytes seq, 1 byte flags, 4 bytes length, in machine byte order since
        // BitConverter is used on both sides.
        this.Seq = BitConverter.ToUInt16(data, 0);
        this.Flags = (EFlags) data[2];
        this.Len = BitConverter.ToInt32(data, 3);
    }

    /// <summary>
    /// Sequence
    /// </summary>
    public UInt16 Seq { get; private set; }
    /// <summary>
    /// Length
    /// </summary>
    public Int32 Len { get; private set; }
    /// <summary>
    /// Flags
    /// </summary>
    public EFlags Flags { get; private set; }
    /// <summary>
    /// Get expected next sequence number
    /// </summary>
    public UInt16 NextSeq => (UInt16) (this.Seq + 1);
    /// <summary>
    /// Shortcut for EOF flag
    /// </summary>
    public bool IsEof => (this.Flags & EFlags.Eof) != 0;

    /// <summary>
    /// Write object into provided byte array.
    /// </summary>
    public static void Write(UInt16 seq, UInt32 len, EFlags flags, byte[] buf)
    {
        //write sequence number
        Array.Copy(BitConverter.GetBytes(seq), 0, buf, 0, 2);
        //write flags
        buf[2] = (byte) flags;
        //write length
        Array.Copy(BitConverter.GetBytes(len), 0, buf, 3, 4);
    }
}
