/*
 * Parses an OLE compound file held in a byte array. The constructor checks the signature and reads
 * the sector sizes and the mini stream cutoff from the header. It gathers the FAT sector numbers
 * from the header's DIFAT entries and then from the DIFAT chain, and joins those sectors into the
 * FAT. With the FAT it reads the directory chain into DirectoryItem records, then the mini FAT
 * chain, then the root entry's chain as the mini stream. GetPayloadForDirectory later reads an
 * entry's bytes, from the mini stream or from the file, through ReadChain and CheckSector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace OleCf
{
    /// <summary>
    /// Values of the type byte at 0x42 of each entry; any other byte stays as an unnamed enum
    /// value, and only Empty entries are skipped.
    /// </summary>
    public enum DirectoryEntryType
    {
        Empty = 0,
        Storage = 1,
        Stream = 2,
        Root = 5
    }

    public class DirectoryItem
    {
        internal DirectoryItem(string name, DirectoryEntryType type, uint startSectorId, long size)
        {
            DirectoryName = name;
            DirectoryType = type;
            StartSectorId = startSectorId;
            DirectorySize = size;
        }

        public string DirectoryName { get; }

        public DirectoryEntryType DirectoryType { get; }

        public uint StartSectorId { get; }

        public long DirectorySize { get; }
    }

    /// <summary>
    /// Reads an OLE compound file held in memory. Errors throw OleCfParseException: a wrong signature
    /// with offset 0 and field "Signature"; a sector number whose sector does not fit in the data (or
    /// has no entry in the FAT / mini FAT), or a chain longer than its table, with the offset where
    /// that sector starts (a file offset; for mini sectors an offset in the mini stream) and the field
    /// being followed: "DIFAT", "FAT", "Directory", "MiniFAT", "Root" (the mini stream's chain),
    /// "MiniStream" (a small stream's mini chain) or "Stream" (a large stream's chain).
    /// </summary>
    public class OleCfFile
    {
        /// <summary>
        /// Ends every chain walk. Any other value, such as a free-sector marker, is taken as a
        /// sector number and so fails the bounds check in CheckSector.
        /// </summary>
        private const uint EndOfChain = 0xFFFFFFFE;

        private static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        private readonly byte[] _rawBytes;
        /// <summary>
        /// Sectors are 1 &lt;&lt; _sectorShift bytes (9 gives 512, 12 gives 4096), and sector n
        /// starts at file offset (n + 1) &lt;&lt; _sectorShift, past the header sector.
        /// </summary>
        private readonly int _sectorShift;
        private readonly int _miniSectorShift;
        private readonly uint _miniStreamCutoff;
        private readonly uint[] _fat;
        private readonly uint[] _miniFat;
        private readonly byte[] _miniStream;

        public OleCfFile(byte[] rawBytes, string sourceFile)
        {
            _rawBytes = rawBytes;

            if (rawBytes.Length < Signature.Length || !rawBytes.Take(Signature.Length).SequenceEqual(Signature))
            {
                throw new OleCfParseException($"Not an OLE compound file (bad signature): {sourceFile}", 0, "Signature");
            }

            var majorVersion = BitConverter.ToUInt16(rawBytes, 0x1A);
            _sectorShift = BitConverter.ToUInt16(rawBytes, 0x1E);
            _miniSectorShift = BitConverter.ToUInt16(rawBytes, 0x20);
            var fatSectorCount = BitConverter.ToUInt32(rawBytes, 0x2C);
            _miniStreamCutoff = BitConverter.ToUInt32(rawBytes, 0x38);
            var sectorSize = 1 << _sectorShift;

            // FAT sector numbers: the header's 109 DIFAT entries, then the chained DIFAT sectors.
            var fatSectors = new List<uint>();
            // Example: a fatSectorCount of 3 takes the entries at 0x4C, 0x50 and 0x54, and the
            // DIFAT loop below then does nothing.
            for (var i = 0; i < 109 && fatSectors.Count < fatSectorCount; i++)
            {
                fatSectors.Add(BitConverter.ToUInt32(rawBytes, 0x4C + 4 * i));
            }

            var difatSector = BitConverter.ToUInt32(rawBytes, 0x44);
            // Each DIFAT sector holds sectorSize / 4 - 1 FAT sector numbers (127 for 512-byte
            // sectors), and its last four bytes name the next DIFAT sector. The limit of whole
            // sectors plus one bounds both the sector number and the loop count.
            for (var steps = 0; fatSectors.Count < fatSectorCount && difatSector != EndOfChain; steps++)
            {
                var offset = CheckSector(difatSector, _sectorShift, rawBytes, sectorSize, (rawBytes.Length >> _sectorShift) + 1, steps, "DIFAT");
                for (var i = 0; i < sectorSize / 4 - 1 && fatSectors.Count < fatSectorCount; i++)
                {
                    fatSectors.Add(BitConverter.ToUInt32(rawBytes, (int) offset + 4 * i));
                }

                difatSector = BitConverter.ToUInt32(rawBytes, (int) offset + sectorSize - 4);
            }

            var fatBytes = new MemoryStream();
            foreach (var fatSector in fatSectors)
            {
                var offset = CheckSector(fatSector, _sectorShift, rawBytes, sectorSize, uint.MaxValue, 0, "FAT");
                fatBytes.Write(rawBytes, (int) offset, sectorSize);
            }

            _fat = ToUInts(fatBytes.ToArray());

            var directoryBytes = ReadChain(rawBytes, _fat, BitConverter.ToUInt32(rawBytes, 0x30), _sectorShift, sectorSize, "Directory");
            Directory = new List<DirectoryItem>();
            for (var offset = 0; offset + 128 <= directoryBytes.Length; offset += 128)
            {
                var type = (DirectoryEntryType)directoryBytes[offset + 0x42];
                if (type == DirectoryEntryType.Empty)
                {
                    continue;
                }

                // The length at 0x40 counts bytes including the two-byte terminator. 18 gives 16
                // bytes, eight UTF-16 characters; 0 or 1 gives an empty name; anything over 64 is
                // read as 64, so 62 bytes.
                var nameLength = Math.Max(0, Math.Min(64, (int) BitConverter.ToUInt16(directoryBytes, offset + 0x40)) - 2);
                // Version 3 files keep only the low 32 bits of the size.
                var size = majorVersion == 3
                    ? BitConverter.ToUInt32(directoryBytes, offset + 0x78)
                    : BitConverter.ToInt64(directoryBytes, offset + 0x78);
                Directory.Add(new DirectoryItem(Encoding.Unicode.GetString(directoryBytes, offset, nameLength), type,
                    BitConverter.ToUInt32(directoryBytes, offset + 0x74), size));
            }

            _miniFat = ToUInts(ReadChain(rawBytes, _fat, BitConverter.ToUInt32(rawBytes, 0x3C), _sectorShift, sectorSize, "MiniFAT"));

            var root = Directory.FirstOrDefault(d => d.DirectoryType == DirectoryEntryType.Root);
            // Without a root entry the mini stream is empty, so reading any small stream then
            // throws.
            _miniStream = root == null
                ? new byte[0]
                : ReadChain(rawBytes, _fat, root.StartSectorId, _sectorShift, sectorSize, "Root");
        }

        /// <summary>
        /// Entries are in directory order with Empty ones left out, so a list index is not the
        /// entry's number in the file.
        /// </summary>
        public List<DirectoryItem> Directory { get; }

        public byte[] GetPayloadForDirectory(DirectoryItem directoryItem)
        {
            // The root's own chain is the mini stream, so the root always goes through the FAT,
            // and mini sectors start at offset 0. Example: with a cutoff of 4096, size 100 is read
            // from the mini stream and size 4096 from the file.
            var bytes = directoryItem.DirectoryType != DirectoryEntryType.Root && directoryItem.DirectorySize < _miniStreamCutoff
                ? ReadChain(_miniStream, _miniFat, directoryItem.StartSectorId, _miniSectorShift, 0, "MiniStream")
                : ReadChain(_rawBytes, _fat, directoryItem.StartSectorId, _sectorShift, 1 << _sectorShift, "Stream");

            // Chains give whole sectors, so the bytes are cut to the entry's size. Size 100 with
            // 64-byte mini sectors reads two sectors, 128 bytes, cut to 100. A chain shorter than
            // the size is returned as it is.
            if (bytes.Length > directoryItem.DirectorySize)
            {
                Array.Resize(ref bytes, (int) directoryItem.DirectorySize);
            }

            return bytes;
        }

        /// <summary>
        /// Concatenates the units of the chain starting at sector start; unit n lies at baseOffset + (n << shift) of data.
        /// </summary>
        private static byte[] ReadChain(byte[] data, uint[] table, uint start, int shift, long baseOffset, string field)
        {
            var result = new MemoryStream();
            var sector = start;
            // Steps are counted against table.Length, so a chain visiting more sectors than the
            // table has entries is reported as not ending instead of looping.
            for (var steps = 0; sector != EndOfChain; steps++)
            {
                var offset = CheckSector(sector, shift, data, baseOffset, table.Length, steps, field);
                result.Write(data, (int) offset, 1 << shift);
                sector = table[sector];
            }

            return result.ToArray();
        }

        private static long CheckSector(uint sector, int shift, byte[] data, long baseOffset, long maxSteps, int steps, string field)
        {
            var offset = baseOffset + ((long) sector << shift);
            // A sector number at or above maxSteps also counts as past the end, so table[sector]
            // in ReadChain stays in range.
            if (offset + (1L << shift) > data.Length || sector >= maxSteps)
            {
                throw new OleCfParseException($"{field}: sector {sector} lies past the end of the data", offset, field);
            }

            if (steps >= maxSteps)
            {
                throw new OleCfParseException($"{field}: the sector chain does not end", offset, field);
            }

            return offset;
        }

        /// <summary>
        /// Bytes past the last multiple of four are dropped, and values keep the machine's byte
        /// order, as BitConverter reads them.
        /// </summary>
        private static uint[] ToUInts(byte[] bytes)
        {
            var result = new uint[bytes.Length / 4];
            Buffer.BlockCopy(bytes, 0, result, 0, result.Length * 4);
            return result;
        }
    }
}
