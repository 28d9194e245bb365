// Stand-ins for small outside helpers 012's H-ADCP protocol calls: HByteBuffer.NewLine (the line
// break put into device logs), MyExtendCommon's byte copy, and PackageHelper, the firmware-upgrade
// framing. The device's upgrade framing is not known here: unpackupgradeBuf takes the bytes of the
// range and packageData adds no frame (it gives an empty frame), so only the image blocks are sent.
using System;

public static partial class HByteBuffer
{
    public const string NewLine = "\r\n";
}

public static partial class PackageHelper
{
    public static byte[] unpackupgradeBuf(byte[] data, int offset, int count)
    {
        byte[] b = new byte[count];
        Array.Copy(data, offset, b, 0, count);
        return b;
    }

    public static object packageData(byte[] data)
    {
        return new byte[0];
    }
}

namespace MyExtendCommon.MyFunc
{
    public static partial class CommonFunction
    {
        public static void CopyTo(byte[] src, int srcIndex, byte[] dst, int dstIndex, int count)
        {
            Array.Copy(src, srcIndex, dst, dstIndex, count);
        }
    }
}
