/*
 * Turns one primitive value into a new byte array holding its big-endian or little-endian
 * encoding. Every method follows the same three steps. It reserves a stack buffer exactly the size
 * of the type, lets BinaryPrimitives fill it in the requested byte order, then copies it to the
 * heap. The methods share no state, so they can be called in any order.
 */
using System.Runtime.CompilerServices;

namespace System.Buffers.Binary;

/// <summary>
/// 字节顺序序列化和反序列化
/// </summary>
public static class BinaryPrimitive
{
    /// <inheritdoc cref="BinaryPrimitives.WriteDoubleBigEndian(Span{byte}, double)"/>
    public static byte[] WriteDoubleBigEndian(double value)
    {
        // Unsafe.SizeOf gives 8 for double, so the buffer is exactly as large as the write needs
        // and BinaryPrimitives never finds it too short.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<double>()];
        // For 1.0, whose bits are 0x3FF0000000000000, the most significant byte comes first: 3F F0
        // 00 00 00 00 00 00.
        BinaryPrimitives.WriteDoubleBigEndian(span, value);
        // The stack buffer is gone once the method returns, so ToArray copies it into a fresh heap
        // array; each call therefore returns a new array that the caller owns.
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteDoubleLittleEndian(Span{byte}, double)"/>
    public static byte[] WriteDoubleLittleEndian(double value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<double>()];
        // The same 1.0 written little-endian comes out reversed: 00 00 00 00 00 00 F0 3F.
        BinaryPrimitives.WriteDoubleLittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteHalfBigEndian(Span{byte}, Half)"/>
    public static byte[] WriteHalfBigEndian(Half value)
    {
        // Half is 2 bytes wide, so the result always has length 2.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<Half>()];
        // 1.0 as Half has bits 0x3C00 and is written as 3C 00.
        BinaryPrimitives.WriteHalfBigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteHalfLittleEndian(Span{byte}, Half)"/>
    public static byte[] WriteHalfLittleEndian(Half value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<Half>()];
        BinaryPrimitives.WriteHalfLittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt128BigEndian(Span{byte}, Int128)"/>
    public static byte[] WriteInt128BigEndian(Int128 value)
    {
        // Int128 takes 16 bytes; -1 becomes sixteen FF bytes in either byte order.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<Int128>()];
        BinaryPrimitives.WriteInt128BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt128LittleEndian(Span{byte}, Int128)"/>
    public static byte[] WriteInt128LittleEndian(Int128 value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<Int128>()];
        BinaryPrimitives.WriteInt128LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt16BigEndian(Span{byte}, Int16)"/>
    public static byte[] WriteInt16BigEndian(short value)
    {
        // A negative short keeps its two's-complement bits: -2 is 0xFFFE and is written big-endian
        // as FF FE.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<short>()];
        BinaryPrimitives.WriteInt16BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt16LittleEndian(Span{byte}, Int16)"/>
    public static byte[] WriteInt16LittleEndian(short value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<short>()];
        BinaryPrimitives.WriteInt16LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt32BigEndian(Span{byte}, Int32)"/>
    public static byte[] WriteInt32BigEndian(int value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<int>()];
        // Big-endian puts the high byte first: 1 becomes 00 00 00 01.
        BinaryPrimitives.WriteInt32BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt32LittleEndian(Span{byte}, Int32)"/>
    public static byte[] WriteInt32LittleEndian(int value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<int>()];
        // Little-endian puts the low byte first: 1 becomes 01 00 00 00.
        BinaryPrimitives.WriteInt32LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt64BigEndian(Span{byte}, Int64)"/>
    public static byte[] WriteInt64BigEndian(long value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<long>()];
        BinaryPrimitives.WriteInt64BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteInt64LittleEndian(Span{byte}, Int64)"/>
    public static byte[] WriteInt64LittleEndian(long value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<long>()];
        // 0x0102030405060708 is written as 08 07 06 05 04 03 02 01.
        BinaryPrimitives.WriteInt64LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteIntPtrBigEndian(Span{byte}, IntPtr)"/>
    public static byte[] WriteIntPtrBigEndian(nint value)
    {
        // The size of nint depends on the process: 4 bytes in a 32-bit process and 8 in a 64-bit
        // one. The array length and the bytes produced for the same value therefore differ between
        // them.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<nint>()];
        BinaryPrimitives.WriteIntPtrBigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteIntPtrLittleEndian(Span{byte}, IntPtr)"/>
    public static byte[] WriteIntPtrLittleEndian(nint value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<nint>()];
        BinaryPrimitives.WriteIntPtrLittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteSingleBigEndian(Span{byte}, float)"/>
    public static byte[] WriteSingleBigEndian(float value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<float>()];
        // 1.0f has bits 0x3F800000 and is written big-endian as 3F 80 00 00.
        BinaryPrimitives.WriteSingleBigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteSingleLittleEndian(Span{byte}, float)"/>
    public static byte[] WriteSingleLittleEndian(float value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<float>()];
        // The same 1.0f written little-endian is 00 00 80 3F.
        BinaryPrimitives.WriteSingleLittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt128BigEndian(Span{byte}, UInt128)"/>
    public static byte[] WriteUInt128BigEndian(UInt128 value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<UInt128>()];
        BinaryPrimitives.WriteUInt128BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt128LittleEndian(Span{byte}, UInt128)"/>
    public static byte[] WriteUInt128LittleEndian(UInt128 value)
    {
        // UInt128.MaxValue gives sixteen FF bytes, while 1 gives 01 followed by fifteen 00 bytes
        // here, since the lowest byte comes first.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<UInt128>()];
        BinaryPrimitives.WriteUInt128LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt16BigEndian(Span{byte}, UInt16)"/>
    public static byte[] WriteUInt16BigEndian(ushort value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<ushort>()];
        BinaryPrimitives.WriteUInt16BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt16LittleEndian(Span{byte}, UInt16)"/>
    public static byte[] WriteUInt16LittleEndian(ushort value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<ushort>()];
        // 0xABCD is written low byte first, as CD AB.
        BinaryPrimitives.WriteUInt16LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt32BigEndian(Span{byte}, UInt32)"/>
    public static byte[] WriteUInt32BigEndian(uint value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<uint>()];
        // 0x11223344 is written high byte first, as 11 22 33 44.
        BinaryPrimitives.WriteUInt32BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt32LittleEndian(Span{byte}, UInt32)"/>
    public static byte[] WriteUInt32LittleEndian(uint value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<uint>()];
        BinaryPrimitives.WriteUInt32LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt64BigEndian(Span{byte}, UInt64)"/>
    public static byte[] WriteUInt64BigEndian(ulong value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<ulong>()];
        // Values above long.MaxValue are written from their unsigned bits, so 0x8000000000000000
        // becomes 80 followed by seven 00 bytes.
        BinaryPrimitives.WriteUInt64BigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUInt64LittleEndian(Span{byte}, UInt64)"/>
    public static byte[] WriteUInt64LittleEndian(ulong value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<ulong>()];
        BinaryPrimitives.WriteUInt64LittleEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUIntPtrBigEndian(Span{byte}, UIntPtr)"/>
    public static byte[] WriteUIntPtrBigEndian(nuint value)
    {
        // Like nint, nuint is 4 or 8 bytes depending on the process, so the returned length
        // follows that width.
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<nuint>()];
        BinaryPrimitives.WriteUIntPtrBigEndian(span, value);
        return span.ToArray();
    }

    /// <inheritdoc cref="BinaryPrimitives.WriteUIntPtrLittleEndian(Span{byte}, UIntPtr)"/>
    public static byte[] WriteUIntPtrLittleEndian(nuint value)
    {
        Span<byte> span = stackalloc byte[Unsafe.SizeOf<nuint>()];
        // A value of 1 yields 01 followed by three or seven 00 bytes, depending on that width.
        BinaryPrimitives.WriteUIntPtrLittleEndian(span, value);
        return span.ToArray();
    }
}
