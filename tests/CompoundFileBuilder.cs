/*
 * Builds a compound file in memory in two passes. Streams under 4096 bytes are first packed into a
 * mini stream of 64-byte units chained in a mini FAT. After that every region's sector count is
 * known, so the FAT size is fixed before any body sector is numbered. Append then lays out the
 * directory, mini FAT, mini stream and large streams in turn and chains their sectors in the FAT.
 * The header, FAT and directory entries are written around that body, and the directory forms a
 * chain: the root's child is stream 1, and each stream's right sibling is the next one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes a version 3 compound file (512-byte sectors, at most ~7 MB) holding the streams, in order,
    /// directly under the root. Sectors: FAT, directory, mini FAT, mini stream, then the large streams.
    /// </summary>
    public static class CompoundFileBuilder
    {
        private const uint End = 0xFFFFFFFE;

        public static byte[] Build(params KeyValuePair<string, byte[]>[] streams) {
            var mini = new MemoryStream();
            var miniFat = new List<uint>();
            // Small streams get their mini sector numbers now. A large stream gets End as a
            // placeholder until its body sectors are numbered in the loop below. For example, a
            // 100-byte stream takes two 64-byte mini units.
            var starts = streams.Select(s => s.Value.Length < 4096 ? Append(mini, s.Value, 64, miniFat, 0) : End).ToArray();
            // There is one root entry plus one entry per stream, with four 128-byte entries to a
            // sector. Two streams need 3 entries, so (2 + 4) / 4 = 1 sector.
            var dirSectors = (streams.Length + 4) / 4;
            var miniFatSectors = (miniFat.Count + 127) / 128;
            var miniSectors = (int) (mini.Length / 512 + (mini.Length % 512 > 0 ? 1 : 0));
            // Each FAT sector holds 128 entries, one of them for itself, so it covers 127 other
            // sectors. 127 other sectors need 1 FAT sector; 128 need 2.
            var fatSectors = (dirSectors + miniFatSectors + miniSectors + streams.Sum(s => s.Value.Length < 4096 ? 0 : (s.Value.Length + 511) / 512) + 126) / 127;
            var fat = Enumerable.Repeat(0xFFFFFFFDu, fatSectors).ToList();
            var body = new MemoryStream();
            var dirStart = Append(body, new byte[dirSectors * 512], 512, fat, fatSectors);
            var miniFatBytes = miniFat.Concat(Enumerable.Repeat(0xFFFFFFFFu, miniFatSectors * 128 - miniFat.Count)).SelectMany(BitConverter.GetBytes).ToArray();
            var miniFatStart = Append(body, miniFatBytes, 512, fat, fatSectors);
            var miniStart = Append(body, mini.ToArray(), 512, fat, fatSectors);
            for (var i = 0; i < streams.Length; i++) {
                starts[i] = streams[i].Value.Length < 4096 ? starts[i] : Append(body, streams[i].Value, 512, fat, fatSectors);
            }

            var file = new byte[512 * (1 + fatSectors) + body.Length];
            body.ToArray().CopyTo(file, 512 * (1 + fatSectors));
            // The FAT goes right after the header and is padded to whole sectors, so sector n of
            // the file starts at byte 512 * (n + 1).
            fat.Concat(Enumerable.Repeat(0xFFFFFFFFu, fatSectors * 128 - fat.Count)).SelectMany(BitConverter.GetBytes).ToArray().CopyTo(file, 512);
            // Header fields paired up as in the format table: versions and byte order, shifts, counts and starts.
            Put(file, 0, 0xE11AB1A1E011CFD0, 8);
            Put(file, 0x18, 0xFFFE0003003E, 6);
            Put(file, 0x1E, 0x60009, 4);
            Put(file, 0x2C, (ulong) dirStart << 32 | (uint) fatSectors, 8);
            Put(file, 0x38, (ulong) miniFatStart << 32 | 4096, 8);
            Put(file, 0x40, (ulong) End << 32 | (uint) miniFatSectors, 8);
            // Only the header's 109 FAT slots are used and no DIFAT sector is written, which
            // limits the FAT to 109 sectors of 128 entries.
            for (var i = 0; i < 109; i++) {
                Put(file, 0x4C + 4 * i, i < fatSectors ? (uint) i : 0xFFFFFFFF, 4);
            }

            for (var i = 0; i < dirSectors * 4; i++) {
                var e = 512 * (1 + (int) dirStart) + 128 * i;
                Put(file, e + 0x44, ulong.MaxValue, 8);
                Put(file, e + 0x4C, 0xFFFFFFFF, 4);
                if (i <= streams.Length) {
                    var name = Encoding.Unicode.GetBytes(i == 0 ? "Root Entry" : streams[i - 1].Key);
                    name.CopyTo(file, e);
                    Put(file, e + 0x40, (ulong) name.Length + 2, 2);
                    Put(file, e + 0x42, i == 0 ? 0x105UL : 0x102UL, 2);
                    Put(file, e + (i == 0 ? 0x4C : 0x48), i < streams.Length ? (uint) i + 1 : 0xFFFFFFFF, 4);
                    Put(file, e + 0x74, i == 0 ? miniStart : starts[i - 1], 4);
                    Put(file, e + 0x78, (ulong) (i == 0 ? mini.Length : streams[i - 1].Value.Length), 8);
                }
            }

            return file;
        }

        /// <summary>
        /// Appends data padded to whole units, chains them in table and returns the first unit's number
        /// (first = the number of target's own first unit).
        /// </summary>
        private static uint Append(MemoryStream target, byte[] data, int unit, List<uint> table, int first) {
            var count = (data.Length + unit - 1) / unit;
            // Example: appending 100 bytes in 64-byte units to an empty target with first 0 gives
            // count 2 and start 0. The target grows to 128 bytes, and the table gets 1 and then
            // End. Empty data adds nothing and returns End.
            var start = count == 0 ? End : (uint) (first + target.Length / unit);
            target.Write(data, 0, data.Length);
            target.SetLength(target.Length - data.Length + count * (long) unit);
            // SetLength does not move the position, so without this line the next Append would
            // write over the padding and split units.
            target.Position = target.Length;
            for (var n = 1; n <= count; n++) {
                table.Add(n == count ? End : start + (uint) n);
            }

            return start;
        }

        private static void Put(byte[] buffer, int offset, ulong value, int length) {
            for (var i = 0; i < length; i++) {
                buffer[offset + i] = (byte) (value >> (8 * i));
            }
        }
    }
}
