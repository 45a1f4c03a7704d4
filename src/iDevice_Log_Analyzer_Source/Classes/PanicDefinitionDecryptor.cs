/*
 * Decrypts panic definitions in two stages. LoadRsaKeyXml rebuilds an RSA key in XML form by
 * Rijndael-decrypting an embedded resource, using a key and IV that are also embedded resources.
 * DecryptPanicDefinitions imports that key and RSA-decrypts each definition's Needle and
 * Definition bytes in place. The small internal helpers each wrap a single framework call.
 * Exceptions in both stages are swallowed: a key failure yields null, which makes the RSA import
 * throw, so the caller gets an empty list rather than an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using iDeviceLogAnalyzer.Classes;

internal static class PanicDefinitionDecryptor
{
    /// <summary>
    /// Returns the same list object it was given, with each item's Needle and Definition replaced
    /// by plaintext bytes, and an empty input list comes back unchanged. If decryption fails part
    /// way, the earlier items are already decrypted in the caller's list, while a new empty list is
    /// returned.
    /// </summary>
    public static List<PanicDefinition> DecryptPanicDefinitions(List<PanicDefinition> definitions)
    {
        try
        {
            RSACryptoServiceProvider rsa = CreateRsaProvider();
            try
            {
                // The key must be imported before any Decrypt call. A null key XML from
                // LoadRsaKeyXml throws here and ends in the empty-list result.
                ImportRsaKey(rsa, LoadRsaKeyXml());

                foreach (PanicDefinition definition in definitions)
                {
                    // Passing false selects PKCS#1 v1.5 padding rather than OAEP, so the stored
                    // ciphertext must use that padding or Decrypt throws.
                    definition.Needle = RsaDecrypt(rsa, definition.Needle, false);
                    definition.Definition = RsaDecrypt(rsa, definition.Definition, false);
                }

                return definitions;
            }
            finally
            {
                if (rsa != null)
                    DisposeResource(rsa);
            }
        }
        catch
        {
        }

        return new List<PanicDefinition>();
    }

    private static string LoadRsaKeyXml()
    {
        try
        {
            // Single throws when no resource, or more than one, ends with the suffix, and the
            // catch below turns that into a null result. Matching on the suffix leaves out the
            // namespace prefix of the manifest name.
            string resourceName = GetOwnAssembly().GetManifestResourceNames().Single((name) => name.EndsWith(".iPhone-panics.data"));
            Stream dataStream = GetOwnAssembly().GetManifestResourceStream(resourceName);
            byte[] encryptedData;
            try
            {
                using MemoryStream dataBuffer = new();
                dataStream.CopyTo(dataBuffer);
                encryptedData = dataBuffer.ToArray();
            }
            finally
            {
                if (dataStream != null)
                    dataStream.Dispose();
            }

            using Rijndael rijndael = Rijndael.Create();
            resourceName = GetOwnAssembly().GetManifestResourceNames().Single((name) => name.EndsWith(".iPhone-panics.Key"));
            Stream keyStream = GetOwnAssembly().GetManifestResourceStream(resourceName);
            
            // The key and IV resources are copied whole, so their byte lengths must be sizes
            // Rijndael accepts, for example a 32-byte key and a 16-byte IV. Otherwise SetKey or
            // SetIv throws and null is returned.
            MemoryStream keyBuffer;
            try
            {
                using MemoryStream keyCopy = new();
                keyStream.CopyTo(keyCopy);
                keyBuffer = keyCopy;
            }
            finally
            {
                if (keyStream != null)
                    keyStream.Dispose();
            }

            SetKey(rijndael, keyBuffer.ToArray());
            resourceName = GetOwnAssembly().GetManifestResourceNames().Single((name) => name.EndsWith(".iPhone-panics.IV"));
            Stream ivStream = GetOwnAssembly().GetManifestResourceStream(resourceName);
            MemoryStream ivBuffer;
            try
            {
                using MemoryStream ivCopy = new();
                CopyStreamTo(ivStream, ivCopy);
                ivBuffer = ivCopy;
            }
            finally
            {
                if (ivStream != null)
                    ivStream.Dispose();
            }

            SetIv(rijndael, ivBuffer.ToArray());
            // Key and IV are read back from the algorithm after being set, so both setters must
            // run first. Rijndael's default CBC mode and PKCS7 padding apply, and wrong key
            // material usually surfaces as a padding exception while reading.
            ICryptoTransform decryptor = CreateDecryptorTransform(rijndael, GetKey(rijndael), GetIv(rijndael));
            MemoryStream encryptedStream = WrapBytes(encryptedData);
            try
            {
                CryptoStream cryptoStream = CreateCryptoStream(encryptedStream, decryptor, CryptoStreamMode.Read);
                try
                {
                    using StreamReader reader = CreateReader(cryptoStream);
                    // StreamReader decodes the plaintext, defaulting to UTF-8 with byte-order-mark
                    // detection. The whole text is the RSA key XML handed to ImportRsaKey.
                    return ReadAllText(reader);
                }
                finally
                {
                    if (cryptoStream != null)
                        DisposeResource(cryptoStream);
                }
            }
            finally
            {
                if (encryptedStream != null)
                    DisposeResource(encryptedStream);
            }
        }
        catch
        {
        }

        // Reached only after an exception. DecryptPanicDefinitions does not check for null; its
        // import throws instead.
        return null;
    }

    internal static RSACryptoServiceProvider CreateRsaProvider()
    {
        return new RSACryptoServiceProvider();
    }

    internal static void ImportRsaKey(AsymmetricAlgorithm algorithm, string keyXml)
    {
        algorithm.FromXmlString(keyXml);
    }

    internal static byte[] RsaDecrypt(RSACryptoServiceProvider rsa, byte[] data, bool useOaep)
    {
        return rsa.Decrypt(data, useOaep);
    }

    internal static void DisposeResource(IDisposable resource)
    {
        resource.Dispose();
    }

    internal static Assembly GetOwnAssembly()
    {
        return Assembly.GetExecutingAssembly();
    }

    internal static string[] GetResourceNames(Assembly assembly)
    {
        return assembly.GetManifestResourceNames();
    }

    internal static Stream OpenResourceStream(Assembly assembly, string name)
    {
        return assembly.GetManifestResourceStream(name);
    }

    internal static MemoryStream CreateBuffer()
    {
        return new MemoryStream();
    }

    internal static void CopyStreamTo(Stream source, Stream destination)
    {
        source.CopyTo(destination);
    }

    internal static byte[] ToByteArray(MemoryStream stream)
    {
        return stream.ToArray();
    }

    internal static Rijndael CreateRijndael()
    {
        return Rijndael.Create();
    }

    internal static void SetKey(SymmetricAlgorithm algorithm, byte[] key)
    {
        algorithm.Key = key;
    }

    internal static void SetIv(SymmetricAlgorithm algorithm, byte[] iv)
    {
        algorithm.IV = iv;
    }

    internal static byte[] GetKey(SymmetricAlgorithm algorithm)
    {
        return algorithm.Key;
    }

    internal static byte[] GetIv(SymmetricAlgorithm algorithm)
    {
        return algorithm.IV;
    }
    internal static ICryptoTransform CreateDecryptorTransform(SymmetricAlgorithm algorithm, byte[] key, byte[] iv)
    {
        return algorithm.CreateDecryptor(key, iv);
    }

    internal static MemoryStream WrapBytes(byte[] data)
    {
        return new MemoryStream(data);
    }

    internal static CryptoStream CreateCryptoStream(Stream stream, ICryptoTransform transform, CryptoStreamMode mode)
    {
        return new CryptoStream(stream, transform, mode);
    }

    internal static StreamReader CreateReader(Stream stream)
    {
        return new StreamReader(stream);
    }

    internal static string ReadAllText(TextReader reader)
    {
        return reader.ReadToEnd();
    }
}
