namespace Lnk
{
    /// <summary>An extra data block after the string data; only its signature and size are kept.</summary>
    public class ExtraBlock
    {
        internal ExtraBlock(uint signature, uint size) {
            Signature = signature;
            Size = size;
        }

        public uint Signature { get; }
        public uint Size { get; }
    }
}
