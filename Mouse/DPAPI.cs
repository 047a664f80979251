/*
 * Encrypts and decrypts strings with the Windows data protection API through P/Invoke into
 * crypt32. Text is encoded as UTF-16, copied into unmanaged HGLOBAL buffers, and wrapped in
 * DATA_BLOB structs, together with a caller-supplied entropy string. Protected bytes are returned
 * as Base64, and UnProtectData reverses both the Base64 and the UTF-16 steps. Both directions
 * return null on empty input, empty entropy or any failure. They free every buffer once the native
 * call has run.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Mouse
{
    public class DPAPI
    {
        public static string Entropy = "ENTROPY_PLACEHOLDER";


        static public string ProtectData(string p_clearText, string p_entropy)
        {
            // Uses the current time text as the stored description and UIForbidden, so the call
            // never shows a prompt.
            return protectData(p_clearText, p_entropy, DateTime.Now.ToString(), UIForbidden);
        }

        static public string ProtectData(string p_clearText, string p_entropy, string p_description, int p_flags, CipherFormat p_format)
        {
            return protectData(p_clearText, p_entropy, p_description, p_flags);
        }

        static private string protectData(string p_clearText, string p_entropy, string p_description, int p_flags)
        {
            string result = null;
            byte[] resultBytes = null;

            byte[] clearBytes,
                entropyBytes;

            PInvoke.DATA_BLOB dataIn,
                optionalEntropy,
                dataOut;

            PInvoke.CRYPTPROTECT_PROMPTSTRUCT promptStruct;

            try
            {
                // Empty or null text is not protected; the method returns null before any
                // unmanaged memory is allocated.
                if (!string.IsNullOrEmpty(p_clearText))
                {
                    clearBytes = Encoding.Unicode.GetBytes(p_clearText);
                }
                else
                {
                    return result;
                }

                // Entropy is mandatory here, and decryption must later be given the same string or
                // it yields null.
                if (!string.IsNullOrEmpty(p_entropy))
                {
                    entropyBytes = Encoding.Unicode.GetBytes(p_entropy);
                }
                else
                {
                    return result;
                }

                dataIn = new PInvoke.DATA_BLOB();
                dataIn.cbData = clearBytes.Length;
                // The native call needs an unmanaged pointer, so the managed bytes are copied into
                // an HGLOBAL block that the finally block releases.
                dataIn.pbData = Marshal.AllocHGlobal(dataIn.cbData);
                Marshal.Copy(clearBytes, 0, dataIn.pbData, dataIn.cbData);

                optionalEntropy = new PInvoke.DATA_BLOB();
                optionalEntropy.cbData = entropyBytes.Length;
                optionalEntropy.pbData = Marshal.AllocHGlobal(optionalEntropy.cbData);
                Marshal.Copy(entropyBytes, 0, optionalEntropy.pbData, optionalEntropy.cbData);

                promptStruct = new PInvoke.CRYPTPROTECT_PROMPTSTRUCT();
                // cbSize must hold the marshalled struct size so the native side can read the
                // prompt structure correctly.
                promptStruct.cbSize = Marshal.SizeOf(typeof(PInvoke.CRYPTPROTECT_PROMPTSTRUCT));
                promptStruct.dwPromptFlags = 0;
                promptStruct.hwndApp = PInvoke.NullPtr;
                promptStruct.szPrompt = null;

                // Left empty; CryptProtectData fills its count and pointer with memory the system
                // allocates.
                dataOut = new PInvoke.DATA_BLOB();
            }
            catch
            {
                return result;
            }

            try
            {
                // The reserved argument must be null. On failure the function returns false and
                // resultBytes stays null, so the result is null.
                if ((PInvoke.CryptProtectData(ref dataIn, p_description, ref optionalEntropy, PInvoke.NullPtr, ref promptStruct, p_flags, ref dataOut)))
                {
                    resultBytes = new byte[dataOut.cbData];
                    // The output is copied into a managed array before the finally block frees the
                    // native buffer.
                    Marshal.Copy(dataOut.pbData, resultBytes, 0, dataOut.cbData);
                }

                //Return the encrypted result as a Base64 string.
                if (resultBytes != null)
                {
                    result = Convert.ToBase64String(resultBytes);
                }
            }
            finally
            {
                // The output buffer comes from the system and is released with LocalFree, while
                // the two input buffers came from AllocHGlobal and go back through FreeHGlobal.
                PInvoke.LocalFree(dataOut.pbData);
                Marshal.FreeHGlobal(dataIn.pbData);
                Marshal.FreeHGlobal(optionalEntropy.pbData);
            }

            return result;
        }

        /// <summary>
        /// Expects Base64 text produced by ProtectData with the same entropy string and returns the
        /// original text, or null.
        /// </summary>
        static public string UnProtectData(string p_cipherText, string p_entropy)
        {
            string result = null;
            byte[] resultBytes = null;

            byte[] cipherBytes,
                entropyBytes;

            PInvoke.DATA_BLOB dataIn,
                optionalEntropy,
                dataOut;

            PInvoke.CRYPTPROTECT_PROMPTSTRUCT promptStruct;

            try
            {
                //Convert ciphertext from Base64 string to a byte array.
                if (!string.IsNullOrEmpty(p_cipherText))
                {
                    // Malformed Base64 throws FormatException, which the catch below turns into a
                    // null result.
                    cipherBytes = Convert.FromBase64String(p_cipherText);
                }
                else
                {
                    return result;
                }

                if (!string.IsNullOrEmpty(p_entropy))
                {
                    entropyBytes = Encoding.Unicode.GetBytes(p_entropy);
                }
                else
                {
                    return result;
                }

                dataIn = new PInvoke.DATA_BLOB();
                dataIn.cbData = cipherBytes.Length;
                dataIn.pbData = Marshal.AllocHGlobal(dataIn.cbData);
                Marshal.Copy(cipherBytes, 0, dataIn.pbData, dataIn.cbData);

                optionalEntropy = new PInvoke.DATA_BLOB();
                optionalEntropy.cbData = entropyBytes.Length;
                optionalEntropy.pbData = Marshal.AllocHGlobal(optionalEntropy.cbData);
                Marshal.Copy(entropyBytes, 0, optionalEntropy.pbData, optionalEntropy.cbData);

                promptStruct = new PInvoke.CRYPTPROTECT_PROMPTSTRUCT();
                promptStruct.cbSize = Marshal.SizeOf(typeof(PInvoke.CRYPTPROTECT_PROMPTSTRUCT));
                promptStruct.dwPromptFlags = 0;
                promptStruct.hwndApp = PInvoke.NullPtr;
                promptStruct.szPrompt = null;

                dataOut = new PInvoke.DATA_BLOB();
            }
            catch
            {
                return result;
            }

            try
            {
                // Passes no description buffer and combines UIForbidden (0x1) with
                // VerifyProtection (0x40), giving 0x41.
                if ((PInvoke.CryptUnprotectData(ref dataIn, null, ref optionalEntropy, PInvoke.NullPtr, ref promptStruct, UIForbidden | VerifyProtection, ref dataOut)))
                {
                    resultBytes = new byte[dataOut.cbData];
                    Marshal.Copy(dataOut.pbData, resultBytes, 0, dataOut.cbData);
                }

                if (resultBytes != null)
                {
                    // Decodes as UTF-16 to mirror the Encoding.Unicode step in protectData.
                    result = Encoding.Unicode.GetString(resultBytes);
                }
            }
            finally
            {
                PInvoke.LocalFree(dataOut.pbData);
                Marshal.FreeHGlobal(dataIn.pbData);
                Marshal.FreeHGlobal(optionalEntropy.pbData);
            }
            return result;
        }

        public enum CipherFormat
        {
            Base64,
            Binary
        }

        /// <summary>
        /// The Prompt values belong in the prompt structure's dwPromptFlags, and the rest are
        /// dwFlags bits. That is why PromptOnUnprotect and UIForbidden can both be 1, and
        /// PromptStrong and CredSync can both be 8.
        /// </summary>
        public const int PromptOnProtect = 0x00000002;
        public const int PromptOnUnprotect = 0x00000001;
        public const int UIForbidden = 0x00000001;
        public const int LocalMachine = 0x00000004;
        public const int PromptStrong = 0x00000008;
        public const int Audit = 0x00000010;
        public const int VerifyProtection = 0x00000040;
        public const int CredSync = 0x00000008;
        public const int NoRecovery = 0x00000020;

        internal class PInvoke
        {

            /// <summary>
            /// Sequential layout mirrors the native CRYPTPROTECT_PROMPTSTRUCT field order, and the
            /// Unicode charset marshals szPrompt as a wide string.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            internal struct CRYPTPROTECT_PROMPTSTRUCT
            {
                public int cbSize;
                public int dwPromptFlags;
                public IntPtr hwndApp;
                public String szPrompt;
            }

            /// <summary>
            /// Mirrors the native DATA_BLOB: a byte count followed by a pointer to the bytes.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            internal struct DATA_BLOB
            {
                public int cbData;
                public IntPtr pbData;
            }

            public static IntPtr NullPtr = IntPtr.Zero;

            /// <summary>
            /// ExactSpelling stops the marshaller from searching for A or W suffixed names; crypt32
            /// exports these functions under exactly these names.
            /// </summary>
            [DllImport("crypt32", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true)]
            static public extern bool CryptProtectData(ref DATA_BLOB dataIn, String szDataDescr, ref DATA_BLOB optionalEntropy, IntPtr pvReserved, ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct, int dwFlags, ref DATA_BLOB pDataOut);

            [DllImport("crypt32", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true)]
            static public extern bool CryptUnprotectData(ref DATA_BLOB dataIn, StringBuilder ppszDataDescr, ref DATA_BLOB optionalEntropy, IntPtr pvReserved, ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct, int dwFlags, ref DATA_BLOB pDataOut);

            [DllImport("kernel32", CharSet = CharSet.Auto)]
            static public extern IntPtr LocalFree(IntPtr hMem);

        }
    }
}
