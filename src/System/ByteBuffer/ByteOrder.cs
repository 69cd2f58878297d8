/*
 * Declares a two-member enum naming big-endian and little-endian byte order.
 */
namespace System.ByteBuffer
{
    public enum ByteOrder
    {
        ByteOrder_BIG_ENDIAN,
        ByteOrder_LITTLE_ENDIAN
    }
}
