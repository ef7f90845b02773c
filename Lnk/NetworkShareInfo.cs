using System;
using System.Text;

namespace Lnk
{
    /// <summary>The network link of a shortcut's link info.</summary>
    public class NetworkShareInfo
    {
        [Flags]
        public enum ShareFlag
        {
            ValidDevice = 1,
            ValidNetType = 2
        }

        /// <summary>start is the network link's offset in rawBytes.</summary>
        internal NetworkShareInfo(byte[] rawBytes, int start, Encoding enc) {
            Size = BitConverter.ToUInt32(rawBytes, start);
            ShareFlags = (ShareFlag) BitConverter.ToUInt32(rawBytes, start + 4);
            NetworkShareName = LnkFile.ReadString(rawBytes, start + BitConverter.ToInt32(rawBytes, start + 8), enc);
            // The device offset is read only with ValidDevice, so DeviceName is never null.
            DeviceName = (ShareFlags & ShareFlag.ValidDevice) != 0
                ? LnkFile.ReadString(rawBytes, start + BitConverter.ToInt32(rawBytes, start + 12), enc)
                : string.Empty;
            // Read whether or not ValidNetType is set.
            NetworkProviderType = BitConverter.ToUInt32(rawBytes, start + 16);
        }

        public uint Size { get; }
        public ShareFlag ShareFlags { get; }
        public string NetworkShareName { get; }

        /// <summary>Empty when ValidDevice is clear.</summary>
        public string DeviceName { get; }

        public uint NetworkProviderType { get; }
    }
}
