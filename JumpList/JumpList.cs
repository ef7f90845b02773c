using System.IO;
using JumpList.Automatic;
using JumpList.Custom;

namespace JumpList
{
    /// <summary>
    /// Reads a jump list file from disk. What can't be read throws, with a message that says what.
    /// </summary>
    public static class JumpList
    {
        public static AutomaticDestination LoadAutoJumplist(string autoJumplistFile, int codepage) {
            return new AutomaticDestination(File.ReadAllBytes(autoJumplistFile), autoJumplistFile, codepage);
        }

        public static CustomDestination LoadCustomJumplist(string customJumplistFile, int codepage) {
            return new CustomDestination(File.ReadAllBytes(customJumplistFile), customJumplistFile, codepage);
        }
    }
}
