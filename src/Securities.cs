/*
 * Reads hardware identifiers from WMI (processor ID, baseboard serial, disk serial) and separately
 * encrypts text with TripleDES, returning Base64. Each lookup runs its own query and returns an
 * empty string when no instance supplies a value.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;

namespace Dormevio
{
    public class Securities
    {

        public static string GetProcessorID()
        {
            string processorID = "";

            ManagementObjectSearcher win32_processor = new ManagementObjectSearcher("Select * From Win32_processor");
            ManagementObjectCollection multi_win32_processor = win32_processor.Get();
            // Each instance overwrites the result, so on a machine with several processors the
            // last one's ProcessorID is returned.
            foreach (ManagementObject single_win32_processor in multi_win32_processor)
            {
                processorID = single_win32_processor["ProcessorID"].ToString();
            }
            return processorID;
        }

        public static string GetMainID()
        {
            string mainID = "";

            ManagementObjectSearcher win32_baseBoard = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            ManagementObjectCollection multi_win32_baseBoard = win32_baseBoard.Get();
            foreach (ManagementObject single_win32_baseBoard in multi_win32_baseBoard)
            {
                // The cast keeps null when a board reports no serial, so null rather than empty
                // can be returned.
                mainID = (string)single_win32_baseBoard["SerialNumber"];
            }

            return mainID;
        }
        public static String GetHardDiskID()
        {
            string modelname = "C";

            string hardDiskID = "";
            try
            {
                ManagementObjectSearcher win32_diskDrive = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_DiskDrive WHERE Model LIKE '%" + modelname + "%'");
                foreach (ManagementObject single_win32_diskDrive in win32_diskDrive.Get())
                {
                    // Blank serials are skipped, so a later drive without a serial cannot clear an
                    // earlier match; the last non-empty serial wins.
                    if (!String.IsNullOrEmpty(Convert.ToString(single_win32_diskDrive["SerialNumber"])))
                    {
                        hardDiskID = single_win32_diskDrive["SerialNumber"].ToString();
                    }
                }
            }
            catch (ManagementException e)
            {

            }
            // On a ManagementException the serial found so far, or an empty string, is returned.
            return hardDiskID;


        }

        public static string EncryptText(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);
            string key = "<encryption-key>";

            // Without hashing, the key's UTF-8 bytes are used directly, so their length must be
            // one TripleDES accepts or the Key setter throws.
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                // MD5 always yields 16 bytes, a valid two-key TripleDES key, whatever the key
                // string's length.
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
            }
            else
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            // ECB with PKCS7 makes output deterministic for a given input and pads to 8-byte
            // blocks, e.g. 5 input bytes give one 8-byte block, 12 Base64 characters.
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] rArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(rArray, 0, rArray.Length);
        }


    }
    
}
