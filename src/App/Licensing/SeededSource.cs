/*
 * Holds licensing data: SeededSource keeps a DataSection and a count next to the generator and
 * size it passes to its base, and EncodedRecord keeps a flag and two DataSections. Deserialize
 * rebuilds a record by skipping a 16-byte header, reading two length-prefixed sections with
 * ReadSection, then reading a flag and two 64-bit values placed after them.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
namespace App.Licensing
{
    internal class SeededSource : RandomSource
    {
        private readonly DataSection data;
        private readonly int count;

        internal SeededSource(DataSection data, System.Security.Cryptography.RNGCryptoServiceProvider random, int size, int count) : base(random, size)
        {
            this.data = data;
            this.count = count;
        }

        internal DataSection Data
        {
            get
            {
                return data;
            }
        }

        internal int Count
        {
            get
            {
                return count;
            }
        }
    }
}
namespace App.Licensing
{
    internal class EncodedRecord : FlagHolder
    {
        internal readonly DataSection HeadSection;
        internal readonly DataSection BodySection;

        internal EncodedRecord(bool flag, DataSection headSection, DataSection bodySection) : base(flag)
        {
            this.HeadSection = headSection;
            this.BodySection = bodySection;
        }

        internal DataSection Head
        {
            get
            {
                return HeadSection;
            }
        }

        internal DataSection Body
        {
            get
            {
                return BodySection;
            }
        }

        // 'シリアライズ用のバイト列を作成する関数群
        // 'バイト列(長さ付与)書き込み用関数
        internal static int WriteSection(byte[] source, byte[] destination, int offset)
        {
            byte[] lengthBytes = new byte[16];
            lengthBytes = BitConverter.GetBytes((Int16)source.Length);
            // 'バイト列の長さ書き込み
            lengthBytes.CopyTo(destination, offset);
            // The length field takes 16 bytes, but only the 2 bytes from GetBytes are written; the
            // other 14 keep whatever destination already held.
            offset += 16;

            // 'バイト列本体の書き込み
            System.Buffer.BlockCopy(source, 0, destination, offset, source.Length);
            offset += source.Length;

            // Returns the offset just past the section, so calls can be chained.
            return offset;
        }

        // 'バイト列(長さ付与)読み込み用関数
        internal static byte[] ReadSection(byte[] source, ref int offset)
        {
            // The length comes from the first four bytes of the 16-byte field, and the whole field
            // is then skipped.
            int length = BitConverter.ToInt32(source, offset);
            offset = offset + 16;
            // A bad length throws here instead of inside BlockCopy; for example, a 40-byte source
            // with length 30 at offset 0 gives offset 16, and 30 > 24 throws.
            if (length < 0 || offset > source.Length || length > source.Length - offset)
            {
                throw new ArgumentException("Section length is out of range.", "source");
            }
            byte[] buf = new byte[length];
            System.Buffer.BlockCopy(source, offset, buf, 0, length);
            offset = offset + length;

            return buf;
        }

        internal static EncodedRecord Deserialize(byte[] data)
        {
            int bytesReaded = 16;
            byte[] sinodeBytes = EncodedRecord.ReadSection(data, ref bytesReaded);
            byte[] signatureBytes = EncodedRecord.ReadSection(data, ref bytesReaded);

            // If the sections end at byte 50, the flag is byte 50, the head value is bytes 51–58
            // and the body value is bytes 59–66.
            return new EncodedRecord(
                BitConverter.ToBoolean(data, bytesReaded),
                new DataSection(BitConverter.ToInt64(data, bytesReaded + 1), sinodeBytes),
                new DataSection(BitConverter.ToInt64(data, bytesReaded + 9), signatureBytes));
        }
    }

}
