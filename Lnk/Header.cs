using System;

namespace Lnk
{
    /// <summary>The fixed 0x4C-byte header at the start of a shortcut.</summary>
    public class Header
    {
        /// <summary>
        /// rawBytes needs at least 0x42 bytes; the header's first 0x14 bytes are not read.
        /// </summary>
        internal Header(byte[] rawBytes) {
            DataFlags = (DataFlag) BitConverter.ToUInt32(rawBytes, 0x14);
            FileAttributes = (FileAttribute) BitConverter.ToUInt32(rawBytes, 0x18);
            TargetCreationDate = FileTime(rawBytes, 0x1C);
            TargetLastAccessedDate = FileTime(rawBytes, 0x24);
            TargetModificationDate = FileTime(rawBytes, 0x2C);
            FileSize = BitConverter.ToUInt32(rawBytes, 0x34);
            IconIndex = BitConverter.ToInt32(rawBytes, 0x38);
            ShowWindow = (ShowWindowCommands) BitConverter.ToInt32(rawBytes, 0x3C);
            HotKey = HotKeyText(rawBytes[0x40], rawBytes[0x41]);
        }

        public DataFlag DataFlags { get; }
        public FileAttribute FileAttributes { get; }
        public DateTimeOffset TargetCreationDate { get; }
        public DateTimeOffset TargetModificationDate { get; }
        public DateTimeOffset TargetLastAccessedDate { get; }
        public uint FileSize { get; }
        public int IconIndex { get; }
        public ShowWindowCommands ShowWindow { get; }

        /// <summary>For example "Ctrl+Alt+K"; empty when there is no hot key.</summary>
        public string HotKey { get; }

        private static DateTimeOffset FileTime(byte[] b, int offset) {
            // FromFileTime returns local time, so it is turned back to UTC; a negative field
            // throws, and 0 gives the file-time epoch.
            return DateTimeOffset.FromFileTime(BitConverter.ToInt64(b, offset)).ToUniversalTime();
        }

        private static string HotKeyText(byte key, byte modifiers) {
            if (key == 0) {
                return string.Empty;
            }

            string name;
            // Digits and capital letters are their own virtual-key codes, so the byte prints as
            // the character.
            if (key >= 0x30 && key <= 0x39 || key >= 0x41 && key <= 0x5A) {
                name = ((char) key).ToString();
            } else if (key >= 0x70 && key <= 0x87) {
                // 0x70 is F1, so 0x87 is F24.
                name = "F" + (key - 0x6F);
            } else if (key == 0x90) {
                name = "NumLock";
            } else if (key == 0x91) {
                name = "ScrollLock";
            } else {
                name = $"0x{key:X2}";
            }

            // Bits 1, 2 and 4 are Shift, Ctrl and Alt, and other bits are ignored; key 0x4B with 6
            // gives "Ctrl+Alt+K".
            return ((modifiers & 1) != 0 ? "Shift+" : "") + ((modifiers & 2) != 0 ? "Ctrl+" : "") +
                   ((modifiers & 4) != 0 ? "Alt+" : "") + name;
        }
    }
}
