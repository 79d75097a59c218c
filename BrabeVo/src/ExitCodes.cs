/*
 * Named integer process exit codes, with zero meaning success and a distinct nonzero value for
 * each failure kind.
 */
namespace BrabeVo
{
    internal static class ExitCodes
    {
        public const int Ok = 0;
        public const int UnsupportedPlatform = 10;
        public const int PayloadMissing = 11;
        public const int BadDestination = 12;
        public const int DestinationBlocked = 13;
        public const int ServiceStuck = 14;
        public const int UiHelperUnavailable = 15;
        public const int NicCreateFailed = 16;
        public const int NicRemoveFailed = 17;
        public const int FolderLocked = 18;
        /// <summary>
        /// Values jump from 18 to 20, so usage and unexpected errors form a separate band from the
        /// 10 to 18 failures.
        /// </summary>
        public const int BadUsage = 20;
        public const int Unexpected = 21;
    }
}
