/*
 * Turns text into reversible ciphertext and back, and also computes MD5 digests and a simple
 * angle-bracket escape. DataEncrypt encodes the text as UTF-8, encrypts it with the shared
 * Rijndael object using key and IV bytes that are cut or space-padded from one key string,
 * converts the result to Base64 and passes that through the Encrypt character substitution.
 * DataDecrypt runs the same steps in reverse order, and DataDecryptByPath feeds it the contents of
 * a file. A null or empty key falls back to _key. Because every call writes Key and IV into the
 * one shared algorithm object, each call sets them and creates its transform under a lock on that
 * object.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Web.Security;

namespace Com.EVMEFEN.Common
{
    /// <summary>
    /// 加解密算法实现
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// 简单算法加密
        /// </summary>
        /// <param name="strInfo">待加密信息</param>
        /// <returns>加密结果</returns>
        private static string Encrypt(string strInfo)
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder();

                int i = 0;
                // Digits rotate by 5 within 0-9 and letters by 10 within their own case, so 'Az9'
                // becomes 'Kj4' (65+10=75, 122+10-26=106, 57+5-10=52). Codes 59 and 61 become 9700
                // and 65083, and every other character, such as '+' or '/', passes through
                // unchanged.
                foreach (char iChr in strInfo)
                {
                    i = iChr;

                    if (i >= 48 && i <= 52)
                    {
                        // 0-4 -> 5-9
                        i = i + 5;
                    }
                    else if (i >= 53 && i <= 57)
                    {
                        // 5-9 -> 0-4
                        i = i + 5 - 10;
                    }
                    else if (i >= 65 && i <= 80)
                    {
                        // A-P -> K-Z
                        i = i + 10;
                    }
                    else if (i >= 81 && i <= 90)
                    {
                        // Q-Z -> A-J
                        i = i + 10 - 26;
                    }
                    else if (i >= 97 && i <= 112)
                    {
                        // a-p -> k-z
                        i = i + 10;
                    }
                    else if (i >= 113 && i <= 122)
                    {
                        // q-z -> a-j
                        i = i + 10 - 26;
                    }
                    else if (i == 59)
                    {
                        i = 9700;
                    }
                    else if (i == 61)
                    {
                        i = 65083;
                    }

                    // The cast cannot overflow, because every branch yields a value of at most
                    // 65083.
                    strBuilder.Append((char)i);
                }
                return strBuilder.ToString();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 简单算法解密
        /// </summary>
        /// <param name="strInfo">待解密信息</param>
        /// <returns>解密结果</returns>
        private static string Decrypt(string strInfo)
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder();

                int i = 0;
                // Undoes Encrypt branch by branch: letters move 16 forward, which is the inverse
                // of +10 mod 26, so 'Kj4' returns to 'Az9' (75-10=65, 106-10+26=122, 52-5+10=57).
                // A rotation of 5 is its own inverse within 0-9, so the digit branches shift the
                // same way as in Encrypt.
                foreach (char iChr in strInfo)
                {
                    i = iChr;
                    if (i >= 48 && i <= 52)
                    {
                        // 0-4 -> 5-9
                        i = i - 5 + 10;
                    }
                    else if (i >= 53 && i <= 57)
                    {
                        // 5-9 -> 0-4
                        i = i - 5;
                    }
                    else if (i >= 65 && i <= 74)
                    {
                        // A-J -> Q-Z
                        i = i - 10 + 26;
                    }
                    else if (i >= 75 && i <= 90)
                    {
                        // K-Z -> A-P
                        i = i - 10;
                    }
                    else if (i >= 97 && i <= 106)
                    {
                        // a-j -> q-z
                        i = i - 10 + 26;
                    }
                    else if (i >= 107 && i <= 122)
                    {
                        // k-z -> a-p
                        i = i - 10;
                    }
                    else if (i == 9700)
                    {
                        // Reverses the two special codes that Encrypt produces.
                        i = 59;
                    }
                    else if (i == 65083)
                    {
                        i = 61;
                    }

                    strBuilder.Append((char)i);
                }
                return strBuilder.ToString();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取合法的密钥
        /// </summary>
        /// <returns>相应的key字符数组</returns>
        private static byte[] GetLegalKey()
        {
            return GetLegalKey(_key);
        }

        /// <summary>
        /// 获取合法的密钥
        /// </summary>
        /// <param name="key">原始密钥</param>
        /// <returns>相应的key字符数组</returns>
        private static byte[] GetLegalKey(string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key)) key = _key;

                string result = key;

                // GenerateKey is called only so that Key reports the current key size in bytes;
                // the caller discards the random key when it assigns Key.
                mobjCryptoService.GenerateKey();
                byte[] bytTemp = mobjCryptoService.Key;
                int keyLength = bytTemp.Length;

                // With the default Rijndael key size of 256 bits the length is 32, so a
                // 10-character key gets 22 spaces appended and a 40-character key keeps its first
                // 32 characters.
                if (result.Length > keyLength)
                    result = result.Substring(0, keyLength);
                else if (result.Length < keyLength)
                    result = result.PadRight(keyLength, ' ');

                // ASCII encoding gives one byte per character and replaces non-ASCII characters
                // with '?', so the array length always matches the key size.
                return ASCIIEncoding.ASCII.GetBytes(result);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取合法的初始化向量
        /// </summary>
        /// <returns>相应的iv字符数组</returns>
        private static byte[] GetLegalIV()
        {
            return GetLegalIV(_key);
        }

        /// <summary>
        /// 获取合法的初始化向量
        /// </summary>
        /// <param name="key">原始密钥</param>
        /// <returns>相应的iv字符数组</returns>
        private static byte[] GetLegalIV(string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key)) key = _key;

                string result = key;

                // Uses the same cut-or-pad rule, but to the IV length, which is the 16-byte block
                // size by default. The IV is therefore the first 16 characters of the same key
                // string, padded with spaces if the string is shorter.
                mobjCryptoService.GenerateIV();
                byte[] bytTemp = mobjCryptoService.IV;
                int keyLength = bytTemp.Length;

                if (result.Length > keyLength)
                    result = result.Substring(0, keyLength);
                else if (result.Length < keyLength)
                    result = result.PadRight(keyLength, ' ');

                return ASCIIEncoding.ASCII.GetBytes(result);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 使用默认密钥实施加密
        /// </summary>
        /// <param name="source">待加密信息</param>
        /// <returns>加密结果</returns>
        public static string DataEncrypt(string source)
        {
            return DataEncrypt(source, _key);
        }

        /// <summary>
        /// 使用指定密钥实施加密
        /// </summary>
        /// <param name="source">待加密信息</param>
        /// <param name="key">密钥</param>
        /// <returns>加密结果</returns>
        public static string DataEncrypt(string source, string key)
        {
            try
            {
                // A null source throws ArgumentNullException here, and the catch rethrows it.
                byte[] bytIn = System.Text.UTF8Encoding.UTF8.GetBytes(source);
                MemoryStream ms = new MemoryStream();
                ICryptoTransform encrypto;
                // The shared algorithm object is set and read by one thread at a time.
                lock (mobjCryptoService)
                {
                    mobjCryptoService.Key = GetLegalKey(key);
                    mobjCryptoService.IV = GetLegalIV(key);
                    // CreateEncryptor binds the transform to the Key and IV set just above, so the
                    // stream work below can run outside the lock.
                    encrypto = mobjCryptoService.CreateEncryptor();
                }

                CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Write);
                cs.Write(bytIn, 0, bytIn.Length);
                // FlushFinalBlock writes the padded last block; without it the final partial block
                // would be missing. An empty source still yields one 16-byte block, which is 24
                // Base64 characters.
                cs.FlushFinalBlock();
                ms.Close();

                // ToArray still returns the bytes after the stream is closed.
                byte[] bytOut = ms.ToArray();
                // The Base64 text is what the substitution scrambles, so Decrypt must undo the
                // substitution before the Base64 can be decoded.
                return Encrypt(Convert.ToBase64String(bytOut));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 使用默认密钥提供解密
        /// </summary>
        /// <param name="source">待解密信息</param>
        /// <returns>解密结果</returns>
        public static string DataDecrypt(string source)
        {
            return DataDecrypt(source, _key);
        }

        /// <summary>
        /// 使用指定密钥提供解密
        /// </summary>
        /// <param name="source">待解密信息</param>
        /// <param name="key">密钥</param>
        /// <returns>解密结果</returns>
        public static string DataDecrypt(string source, string key)
        {
            try
            {
                // The steps run in the reverse order of DataEncrypt. FromBase64String ignores
                // white space such as a trailing newline, but any other stray character throws
                // FormatException.
                byte[] bytIn = Convert.FromBase64String(Decrypt(source));
                MemoryStream ms = new MemoryStream(bytIn, 0, bytIn.Length);
                ICryptoTransform encrypto;
                lock (mobjCryptoService)
                {
                    mobjCryptoService.Key = GetLegalKey(key);
                    mobjCryptoService.IV = GetLegalIV(key);
                    encrypto = mobjCryptoService.CreateDecryptor();
                }

                // Decryption happens as the reader pulls bytes, so a wrong key or altered text can
                // fail the final padding check and throw CryptographicException during ReadToEnd.
                CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Read);
                // Closing the reader closes the crypto stream too, also when reading throws.
                using (StreamReader sr = new StreamReader(cs))
                {
                    // StreamReader decodes as UTF-8 by default, which matches the UTF-8 bytes that
                    // DataEncrypt encrypted.
                    string val = sr.ReadToEnd();
                    sr.Close();
                    cs.Close();

                    return val;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 使用默认密钥从指定路径读取数据并解密
        /// </summary>
        /// <param name="configPath">文件路径</param>
        /// <returns>解密结果</returns>
        public static string DataDecryptByPath(string configPath)
        {
            return DataDecryptByPath(configPath, _key);
        }

        /// <summary>
        /// 使用指定密钥从指定路径读取数据并解密
        /// </summary>
        /// <param name="configPath">文件路径</param>
        /// <param name="key">密钥</param>
        /// <returns>解密结果</returns>
        public static string DataDecryptByPath(string configPath, string key)
        {
            try
            {
                // The whole file is read with the system default encoding and then handed to
                // DataDecrypt. A missing file throws here, and the catch rethrows it.
                StreamReader sr = new StreamReader(configPath, Encoding.Default);
                string source = sr.ReadToEnd();
                sr.Close();

                return DataDecrypt(source, key);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取MD5摘要数据
        /// </summary>
        /// <param name="info">摘要字符串</param>
        /// <returns>信息摘要字符数组</returns>
        public static byte[] GetMD5Data(string info)
        {
            try
            {
                // Returns the raw 16-byte digest of the UTF-8 bytes of info; a null string throws
                // ArgumentNullException from GetBytes.
                MD5 objMD5 = MD5.Create();
                byte[] bytIn = System.Text.Encoding.UTF8.GetBytes(info);
                byte[] bytResult = objMD5.ComputeHash(bytIn);
                return bytResult;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取MD5摘要数据
        /// </summary>
        /// <param name="info">摘要字节数组</param>
        /// <returns>信息摘要字符数组</returns>
        public static byte[] GetMD5Data(byte[] info)
        {
            try
            {
                // Takes the same digest over the given bytes as they are, so this overload equals
                // the string overload applied to the string's UTF-8 bytes.
                MD5 objMD5 = MD5.Create();
                byte[] bytResult = objMD5.ComputeHash(info);
                return bytResult;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取MD5摘要数据（Web专用）
        /// </summary>
        /// <param name="info">摘要字符串</param>
        /// <returns>信息摘要字符串</returns>
        public static string GetMd5Data_Web(string info)
        {
            try
            {
                // Returns the digest as a 32-character uppercase hexadecimal string rather than as
                // raw bytes.
                string strResult = FormsAuthentication.HashPasswordForStoringInConfigFile(info, "md5");
                return strResult;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 防Web攻击数据过滤
        /// </summary>
        /// <param name="strValue">欲过滤的参数值</param>
        public static string GetEncodeData(string strValue)
        {
            // For example '<b>' becomes '&lt;b&gt;'. A null strValue throws
            // NullReferenceException, because this method has no check and no try block.
            strValue = strValue.Replace(">", "&gt;").Replace("<", "&lt;");
            return strValue;
        }

        /// <summary>
        /// The default key string, used by the one-argument overloads and whenever a null or empty
        /// key is passed.
        /// </summary>
        private static string _key = "<ENCRYPTION_KEY_PLACEHOLDER>";
        /// <summary>
        /// The single shared algorithm instance, whose Key and IV every call overwrites, hence the
        /// locks. Its key and block sizes decide the lengths to which the key and IV strings are
        /// cut or padded.
        /// </summary>
        private static SymmetricAlgorithm mobjCryptoService = new RijndaelManaged();
    }
}
