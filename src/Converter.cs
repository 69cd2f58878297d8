/*
 * Converts integer and floating-point values between the host's byte order and an explicit big- or
 * little-endian order. GetBigEndian swaps bytes only on little-endian hosts and GetLittleEndian
 * only on big-endian ones, so each returns its input unchanged when the host already matches. The
 * private swapByteOrder overloads do the reversal, and because reversing twice restores the value,
 * the same calls serve both for preparing data and for reading it back.
 */
using UnityEngine;
using System;

public class Converter
{
    public static int GetBigEndian(int value)
    {
        if (BitConverter.IsLittleEndian)
            return swapByteOrder(value);

        return value;
    }

    public static ushort GetBigEndian(ushort value)
    {
        if (BitConverter.IsLittleEndian)
            return swapByteOrder(value);

        return value;
    }

    public static uint GetBigEndian(uint value)
    {
        if (BitConverter.IsLittleEndian)
            return swapByteOrder(value);

        return value;
    }


    public static long GetBigEndian(long value)
    {
        if (BitConverter.IsLittleEndian)
            return swapByteOrder(value);

        return value;
    }

    public static double GetBigEndian(double value)
    {
        if (BitConverter.IsLittleEndian)
            return swapByteOrder(value);

        return value;
    }

    public static float GetBigEndian(float value)
    {
        if (BitConverter.IsLittleEndian)
            return swapByteOrder(value);

        return value;
    }

    public static int GetLittleEndian(int value)
    {
        if (BitConverter.IsLittleEndian)
            return value;

        return swapByteOrder(value);
    }

    public static uint GetLittleEndian(uint value)
    {
        if (BitConverter.IsLittleEndian)
            return value;

        return swapByteOrder(value);
    }
    public static ushort GetLittleEndian(ushort value)
    {
        if (BitConverter.IsLittleEndian)
            return value;

        return swapByteOrder(value);
    }

    public static double GetLittleEndian(double value)
    {
        if (BitConverter.IsLittleEndian)
            return value;

        return swapByteOrder(value);
    }

    private static int swapByteOrder(int value)
    {
        // 0xFF000000 is a uint literal, so these mixed operations widen to long and the final cast
        // keeps the low 32 bits; masking each shifted copy also drops the sign bits that >> copies
        // in for negative values. Example: 0x12345678 becomes 0x78563412.
        int swaped = (int)(((0x000000FF) & (value >> 24)) | ((0x0000FF00) & (value >> 8)) |
                 ((0x00FF0000) & (value << 8)) | ((0xFF000000) & (value << 24)));
        return swaped;
    }

    private static long swapByteOrder(long value)
    {
        // Working on ulong makes >> a logical shift, so no sign bits reach the masked bytes;
        // 0x0102030405060708 becomes 0x0807060504030201.
        ulong uvalue = (ulong)value;
        ulong swapped = ((0x00000000000000FF) & (uvalue >> 56)
               | (0x000000000000FF00) & (uvalue >> 40)
               | (0x0000000000FF0000) & (uvalue >> 24)
               | (0x00000000FF000000) & (uvalue >> 8)
               | (0x000000FF00000000) & (uvalue << 8)
               | (0x0000FF0000000000) & (uvalue << 24)
               | (0x00FF000000000000) & (uvalue << 40)
               | (0xFF00000000000000) & (uvalue << 56));
        return (long)swapped;
    }

    private static ushort swapByteOrder(ushort value)
    {
        // Example: 0x1234 becomes 0x3412.
        return (ushort)(((0x00FF) & (value >> 8)) | ((0xFF00) & (value << 8)));
    }

    private static uint swapByteOrder(uint value)
    {
        uint swapped = ((0x000000FF) & (value >> 24) |
                 (0x0000FF00) & (value >> 8) |
                 (0x00FF0000) & (value << 8) |
                 (0xFF000000) & (value << 24));
        return swapped;
    }

    private static double swapByteOrder(double value)
    {
        // Reverses the bytes BitConverter produces in host order and reads them back; the swapped
        // value can be an unrelated number or NaN, so it is only meaningful as raw bytes or after
        // swapping back.
        byte[] floatArray = BitConverter.GetBytes(value);
        Array.Reverse(floatArray, 0, floatArray.Length);
        return BitConverter.ToDouble(floatArray, 0);
    }

    private static float swapByteOrder(float value)
    {
        byte[] floatArray = BitConverter.GetBytes(value);
        Array.Reverse(floatArray, 0, floatArray.Length);
        return BitConverter.ToSingle(floatArray, 0);
    }
}
