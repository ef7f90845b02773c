using System;
using System.Linq;
using System.Text;

namespace Tests
{
    /// <summary>Builds shortcut (.lnk) bytes in code, laid out as in formats.md.</summary>
    public static class LnkBuilder
    {
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        /// <summary>The target's creation date in every Shortcut.</summary>
        public static readonly DateTimeOffset Created = new DateTimeOffset(2019, 5, 6, 7, 8, 9, TimeSpan.Zero);

        /// <summary>
        /// A shortcut to a local path such as @"C:\Windows\notepad.exe": target ID list, link info
        /// with that local path and the terminal block.
        /// </summary>
        public static byte[] Shortcut(string path) {
            return Build(0x83, Created.ToFileTime(), 0, 0, 0, IdList(path), LinkInfo(path, null, null, ""));
        }

        /// <summary>
        /// Header (file size 1234, show command normal), then the parts that are not null (target
        /// ID list, link info, string data, extra blocks) and a terminal block. flags must
        /// announce exactly the parts given.
        /// </summary>
        public static byte[] Build(uint flags, long created, long accessed, long modified, ushort hotKey,
            params byte[][] parts) {
            var header = Cat(U32(0x4C), new Guid("00021401-0000-0000-C000-000000000046").ToByteArray(), U32(flags),
                U32(0x20), BitConverter.GetBytes(created), BitConverter.GetBytes(accessed),
                BitConverter.GetBytes(modified), U32(1234), U32(0), U32(1), U16(hotKey), new byte[10]);
            return Cat(new[] { header }.Concat(parts.Where(p => p != null)).Concat(new[] { U32(0) }).ToArray());
        }

        /// <summary>Root My Computer, volume "C:\", then a file entry per further part of the path.</summary>
        public static byte[] IdList(string path) {
            var parts = path.Split('\\');
            var items = Cat(new[] {
                Item(0x1F, Cat(new byte[] { 0x50 }, new Guid("20D04FE0-3AEA-1069-A2D8-08002B30309D").ToByteArray())),
                Item(0x2F, Encoding.ASCII.GetBytes(parts[0] + "\\\0"))
            }.Concat(parts.Skip(1).Select((p, i) => FileEntry(p, i == parts.Length - 2))).ToArray());
            return Cat(U16(items.Length + 2), items, U16(0));
        }

        /// <summary>Short name in upper case (padded to even length), long name in a version-9 BEEF0004 block.</summary>
        private static byte[] FileEntry(string name, bool isFile) {
            var shortName = Encoding.ASCII.GetBytes(name.ToUpperInvariant() + "\0");
            var longName = Encoding.Unicode.GetBytes(name + "\0");
            return Item(isFile ? (byte) 0x32 : (byte) 0x31, Cat(new byte[11], shortName, new byte[shortName.Length % 2],
                U16(0x2E + longName.Length + 2), U16(9), U32(0xBEEF0004), new byte[0x2E - 8], longName, U16(0x14)));
        }

        private static byte[] Item(byte type, byte[] data) {
            return Cat(U16(data.Length + 3), new[] { type }, data);
        }

        /// <summary>
        /// Link info with a local path (null: none) and a network link with share and device
        /// (share null: none; device null: no device); strings in code page 1252.
        /// </summary>
        public static byte[] LinkInfo(string localPath, string share, string device, string commonPath) {
            var volumeId = localPath == null ? new byte[0] : Cat(U32(0x11), U32(3), U32(0), U32(0x10), new byte[1]);
            var local = localPath == null ? new byte[0] : Ansi.GetBytes(localPath + "\0");
            var net = new byte[0];
            if (share != null) {
                var shareBytes = Ansi.GetBytes(share + "\0");
                var deviceBytes = device == null ? new byte[0] : Ansi.GetBytes(device + "\0");
                net = Cat(U32(0x14 + shareBytes.Length + deviceBytes.Length), U32(device == null ? 2 : 3), U32(0x14),
                    U32(device == null ? 0 : 0x14 + shareBytes.Length), U32(0x20000), shareBytes, deviceBytes);
            }
            var common = Ansi.GetBytes(commonPath + "\0");
            var size = 0x1C + volumeId.Length + local.Length + net.Length + common.Length;
            return Cat(U32(size), U32(0x1C), U32((localPath == null ? 0 : 1) | (share == null ? 0 : 2)),
                U32(localPath == null ? 0 : 0x1C), U32(localPath == null ? 0 : 0x1C + volumeId.Length),
                U32(share == null ? 0 : 0x1C + volumeId.Length + local.Length), U32(size - common.Length),
                volumeId, local, net, common);
        }

        /// <summary>String data: character count, then UTF-16LE or code page 1252 characters.</summary>
        public static byte[] Str(string s, bool unicode) {
            return Cat(U16(s.Length), (unicode ? Encoding.Unicode : Ansi).GetBytes(s));
        }

        /// <summary>An extra data block of the given size, zero-filled after its signature.</summary>
        public static byte[] Block(uint signature, int size) {
            return Cat(U32((uint) size), U32(signature), new byte[size - 8]);
        }

        private static byte[] U16(int v) => BitConverter.GetBytes((ushort) v);
        private static byte[] U32(uint v) => BitConverter.GetBytes(v);
        private static byte[] U32(int v) => BitConverter.GetBytes(v);
        private static byte[] Cat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();
    }
}
