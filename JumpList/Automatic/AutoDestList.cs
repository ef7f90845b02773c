using System;
using System.Linq;
using System.Text;
using Lnk;

namespace JumpList.Automatic
{
    /// <summary>
    /// One DestList entry. The path starts at pathOffset: 0x70 in version 1, 0x80 in later ones.
    /// </summary>
    public class AutoDestList
    {
        private static readonly DateTimeOffset UuidEpoch = new DateTimeOffset(1582, 10, 15, 0, 0, 0, TimeSpan.Zero);

        public AutoDestList(byte[] rawBytes, int pathOffset, LnkFile lnk) {
            VolumeDroid = new Guid(rawBytes.Skip(0x08).Take(16).ToArray());
            FileDroid = new Guid(rawBytes.Skip(0x18).Take(16).ToArray());
            VolumeBirthDroid = new Guid(rawBytes.Skip(0x28).Take(16).ToArray());
            FileBirthDroid = new Guid(rawBytes.Skip(0x38).Take(16).ToArray());

            Hostname = Encoding.ASCII.GetString(rawBytes, 0x48, 16).Split('\0')[0];
            EntryNumber = BitConverter.ToInt32(rawBytes, 0x58);
            LastModified = DateTimeOffset.FromFileTime(BitConverter.ToInt64(rawBytes, 0x64)).ToUniversalTime();
            Pinned = BitConverter.ToInt32(rawBytes, 0x6C) != -1;

            if (pathOffset > 0x70) {
                InteractionCount = BitConverter.ToInt32(rawBytes, 0x74);
            }

            Path = Encoding.Unicode.GetString(rawBytes, pathOffset + 2, BitConverter.ToUInt16(rawBytes, pathOffset) * 2);

            // The file droid is a version 1 UUID: its timestamp counts 100 ns since 1582-10-15
            // and its last 6 bytes are the MAC address.
            var timestamp = ((long) (BitConverter.ToUInt16(rawBytes, 0x18 + 6) & 0x0FFF) << 48) |
                            ((long) BitConverter.ToUInt16(rawBytes, 0x18 + 4) << 32) |
                            BitConverter.ToUInt32(rawBytes, 0x18);
            CreatedOn = UuidEpoch.AddTicks(timestamp);
            MacAddress = string.Join(":", rawBytes.Skip(0x18 + 10).Take(6).Select(t => t.ToString("x2")));

            Lnk = lnk;
        }

        public int EntryNumber { get; }

        public string Path { get; }

        public string Hostname { get; }

        public DateTimeOffset CreatedOn { get; }

        public string MacAddress { get; }

        public DateTimeOffset LastModified { get; }

        public bool Pinned { get; }

        public Guid VolumeDroid { get; }

        public Guid FileDroid { get; }

        public Guid VolumeBirthDroid { get; }

        public Guid FileBirthDroid { get; }

        public int InteractionCount { get; }

        /// <summary>
        /// Null when the file holds no stream for this entry.
        /// </summary>
        public LnkFile Lnk { get; }
    }
}
