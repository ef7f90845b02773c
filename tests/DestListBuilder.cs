/*
 * Builds DestList bytes for the tests. The output is a 32-byte header, whose entry count is always
 * the number of entries passed, followed by those entries back to back. Each entry is a zeroed
 * record with fields at fixed offsets and its path last, laid out either for version 1 or for
 * later versions.
 */
using System;
using System.Linq;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes DestList streams for the automatic destinations tests.
    /// </summary>
    public static class DestListBuilder
    {
        public static readonly DateTimeOffset DroidCreatedOn = new DateTimeOffset(2020, 1, 2, 3, 4, 5, TimeSpan.Zero);
        public static readonly DateTimeOffset LastModified = new DateTimeOffset(2021, 6, 7, 8, 9, 10, TimeSpan.Zero);

        public static byte[] DestList(int version, int lastEntryNumber, int pinnedCount, params byte[][] entries) {
            var header = new byte[32];
            BitConverter.GetBytes(version).CopyTo(header, 0);
            BitConverter.GetBytes(entries.Length).CopyTo(header, 4);
            BitConverter.GetBytes(pinnedCount).CopyTo(header, 8);
            BitConverter.GetBytes(lastEntryNumber).CopyTo(header, 0x10);
            return header.Concat(entries.SelectMany(t => t)).ToArray();
        }

        /// <summary>
        /// One entry; its file droid is a version 1 UUID made at DroidCreatedOn on MAC 00:11:22:33:44:55.
        /// </summary>
        public static byte[] Entry(int version, int entryNumber, string path, int pinStatus, int interactionCount) {
            var pathOffset = version == 1 ? 0x70 : 0x80;
            // Later versions put the path at 0x80 and end with 4 more bytes. Version 3 with
            // C:\a.txt gives 0x80 + 2 + 16 + 4 = 150 bytes.
            var entry = new byte[pathOffset + 2 + path.Length * 2 + (version == 1 ? 0 : 4)];

            // UUID time counts 100-ns ticks since the Gregorian start date. It is split into a
            // 32-bit low part, a 16-bit middle part and a high part that carries version 1 in its
            // top nibble.
            var timestamp = (DroidCreatedOn - new DateTimeOffset(1582, 10, 15, 0, 0, 0, TimeSpan.Zero)).Ticks;
            BitConverter.GetBytes((uint) timestamp).CopyTo(entry, 0x18);
            BitConverter.GetBytes((ushort) (timestamp >> 32)).CopyTo(entry, 0x18 + 4);
            BitConverter.GetBytes((ushort) (0x1000 | (timestamp >> 48))).CopyTo(entry, 0x18 + 6);
            new byte[] {0x00, 0x11, 0x22, 0x33, 0x44, 0x55}.CopyTo(entry, 0x18 + 10);
            // One marker byte in each of the other three droids lets the tests tell them apart.
            entry[0x28] = 0x28;
            entry[0x38] = 0x38;
            entry[0x08] = 0x08;

            Encoding.ASCII.GetBytes("host1").CopyTo(entry, 0x48);
            BitConverter.GetBytes(entryNumber).CopyTo(entry, 0x58);
            BitConverter.GetBytes(LastModified.ToFileTime()).CopyTo(entry, 0x64);
            // The tests pass 0 for a pinned entry and -1 for an unpinned one.
            BitConverter.GetBytes(pinStatus).CopyTo(entry, 0x6C);
            if (version > 1) {
                BitConverter.GetBytes(interactionCount).CopyTo(entry, 0x74);
            }

            BitConverter.GetBytes((ushort) path.Length).CopyTo(entry, pathOffset);
            Encoding.Unicode.GetBytes(path).CopyTo(entry, pathOffset + 2);
            return entry;
        }
    }
}
