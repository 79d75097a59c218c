/*
 * Saves, reads and deletes one username and password per target name in the Windows credential
 * store as a generic credential, through advapi32 calls. The password travels as UTF-16 bytes in
 * unmanaged memory. SaveCredential copies it into a block that it frees after CredWrite, and
 * ReadCredential copies it out of the block CredRead returns before CredFree releases that block.
 * Each method returns the success flag of its Win32 call.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json.Linq;
using Utils.Properties;

namespace Utils
{
    /// <summary>
    /// Manages Windows Credential Manager API calls for secure storage of username and password.
    /// Passwords are stored in Windows Credential Manager, not in the registry.
    /// </summary>
    public class WindowsCredentialManager
    {
        #region PInvoke Declarations

        /// <summary>
        /// Field order and types follow the native CREDENTIAL layout so Marshal can map it in both
        /// directions; CharSet.Unicode makes the strings marshal as UTF-16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDENTIAL
        {
            public uint Flags;
            public uint Type;
            public string TargetName;
            public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public uint Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredWrite([In] ref CREDENTIAL userCred, uint flags);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, uint type, uint flags, out IntPtr credentialPtr);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern void CredFree(IntPtr credentialPtr);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredDelete(string target, uint type, uint flags);

        #endregion

        /// <summary>
        /// Saves credentials to Windows Credential Manager.
        /// </summary>
        public static bool SaveCredential(string target, string username, string password)
        {
            // Encoding.Unicode gives two bytes per character, so "abc" becomes a 6-byte blob, and
            // ReadCredential must decode with the same encoding.
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);

            var cred = new CREDENTIAL
            {
                Type = 1, // CRED_TYPE_GENERIC
                TargetName = target,
                UserName = username,
                CredentialBlobSize = (uint)passwordBytes.Length,
                CredentialBlob = Marshal.AllocCoTaskMem(passwordBytes.Length),
                Persist = 2 // CRED_PERSIST_LOCAL_MACHINE
            };

            // The finally releases the unmanaged blob whether Marshal.Copy throws or CredWrite
            // succeeds or fails.
            try
            {
                Marshal.Copy(passwordBytes, 0, cred.CredentialBlob, passwordBytes.Length);
                return CredWrite(ref cred, 0);
            }
            finally
            {
                Marshal.FreeCoTaskMem(cred.CredentialBlob);
            }
        }

        /// <summary>
        /// Reads credentials from Windows Credential Manager.
        /// </summary>
        public static bool ReadCredential(string target, out string username, out string password)
        {
            username = null;
            password = null;

            // The credential store exists only on Windows: elsewhere nothing is stored.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;

            // Type 1 matches the generic type SaveCredential writes; when the read fails, both out
            // values stay null.
            if (CredRead(target, 1, 0, out IntPtr credPtr))
            {
                try
                {
                    var cred = (CREDENTIAL)Marshal.PtrToStructure(credPtr, typeof(CREDENTIAL));

                    username = cred.UserName;

                    byte[] passwordBytes = new byte[cred.CredentialBlobSize];
                    // An empty blob leaves a zero-length array, so the password comes back as an
                    // empty string rather than null.
                    if (cred.CredentialBlob != IntPtr.Zero && cred.CredentialBlobSize > 0)
                        Marshal.Copy(cred.CredentialBlob, passwordBytes, 0, (int)cred.CredentialBlobSize);
                    password = Encoding.Unicode.GetString(passwordBytes);

                    return true;
                }
                finally
                {
                    // Runs only after the username and blob have been copied into managed memory,
                    // because both come from the block being freed.
                    CredFree(credPtr);
                }
            }

            return false;
        }

        /// <summary>
        /// Deletes credentials from Windows Credential Manager.
        /// </summary>
        public static bool DeleteCredential(string target)
        {
            // The credential store exists only on Windows: elsewhere nothing is stored.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;

            // Returns false when no generic credential with this target exists or the delete
            // fails.
            return CredDelete(target, 1, 0);
        }
    }
}
