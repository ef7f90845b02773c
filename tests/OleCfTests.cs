/*
 * Builds small compound files with CompoundFileBuilder and reads them back with OleCfFile. The
 * tests check the directory names and the payloads of a mini stream and a regular stream. They
 * also check that a bad signature, a directory sector past the end and a self-looping sector chain
 * each throw OleCfParseException naming the offset and the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OleCf;
using Xunit;

namespace Tests
{
    public class OleCfTests
    {
        /// <summary>
        /// At 100 bytes this payload stays under the compound file mini stream cutoff of 4096
        /// bytes, so it is read through the mini stream.
        /// </summary>
        private static readonly byte[] Small = Enumerable.Range(0, 100).Select(i => (byte) i).ToArray();

        /// <summary>
        /// At 5000 bytes this payload exceeds the cutoff and spans several regular 512-byte
        /// sectors.
        /// </summary>
        private static readonly byte[] Large = Enumerable.Range(0, 5000).Select(i => (byte) (i * 7)).ToArray();

        private static byte[] BuildSample() {
            return CompoundFileBuilder.Build(
                new KeyValuePair<string, byte[]>("DestList", Small),
                new KeyValuePair<string, byte[]>("1", Large));
        }

        [Fact]
        public void ReadsMiniAndRegularStreams() {
            var file = new OleCfFile(BuildSample(), "sample");

            Assert.Equal(new[] {"Root Entry", "DestList", "1"}, file.Directory.Select(d => d.DirectoryName));
            Assert.Equal(Small, file.GetPayloadForDirectory(file.Directory[1]));
            Assert.Equal(Large, file.GetPayloadForDirectory(file.Directory[2]));
        }

        [Fact]
        public void BadSignatureThrows() {
            var bytes = BuildSample();
            bytes[0] = 0;

            var ex = Assert.Throws<OleCfParseException>(() => new OleCfFile(bytes, "sample"));

            Assert.Equal(0, ex.Offset);
            Assert.Equal("Signature", ex.Field);
        }

        [Fact]
        public void DirectorySectorPastEndThrows() {
            var bytes = BuildSample();
            // The header holds the directory's first sector number at offset 0x30.
            BitConverter.GetBytes(1000).CopyTo(bytes, 0x30);

            var ex = Assert.Throws<OleCfParseException>(() => new OleCfFile(bytes, "sample"));

            // Sector n starts at (n + 1) * 512 because the 512-byte header comes first, so sector
            // 1000 starts at 512512, past the end of the file.
            Assert.Equal((1000 + 1) * 512, ex.Offset);
            Assert.Equal("Directory", ex.Field);
        }

        [Fact]
        public void LoopingChainThrows() {
            var bytes = BuildSample();
            var directorySector = BitConverter.ToInt32(bytes, 0x30);
            // Offset 0x4C holds the first FAT sector. Writing the directory sector's own number
            // into its FAT entry makes the directory chain point back to itself.
            var fatOffset = (BitConverter.ToInt32(bytes, 0x4C) + 1) * 512;
            BitConverter.GetBytes(directorySector).CopyTo(bytes, fatOffset + 4 * directorySector);

            var ex = Assert.Throws<OleCfParseException>(() => new OleCfFile(bytes, "sample"));

            // The error reports the offset of the directory's first sector, the sector the chain
            // loops back to.
            Assert.Equal((directorySector + 1) * 512, ex.Offset);
            Assert.Equal("Directory", ex.Field);
        }
    }
}
