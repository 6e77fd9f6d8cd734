/*
 * Encrypts and decrypts byte arrays with AES, TripleDES, RC2 or DES, from either an explicit key
 * and IV or a password. The password path clamps the key size for the algorithm and splits one
 * derived byte array into key and IV. It then passes both to EncryptBytes or DecryptBytes on a
 * per-thread shared algorithm instance. Those two methods set BlockSize and Padding on the
 * instance they receive, so on a shared instance these settings carry over to later calls on the
 * same thread.
 */
using System;
using System.Security.Cryptography;
using System.Threading;

public static class CryptoHelper {
    /// <summary>
    /// Each thread gets its own lazily created instance, so the BlockSize and Padding changes made
    /// by EncryptBytes and DecryptBytes stay within that thread's instance.
    /// </summary>
    private static readonly ThreadLocal<Aes>          _threadAes = new(Aes.Create);
    private static readonly ThreadLocal<TripleDES>    _threadTes = new(TripleDES.Create);
    private static readonly ThreadLocal<RC2>          _threadRc2 = new(RC2.Create);
    private static readonly ThreadLocal<DES>          _threadDes = new(DES.Create);

    public static Aes          SharedAes       => _threadAes.Value!;
    public static TripleDES    SharedTripleDes => _threadTes.Value!;
    public static RC2          SharedRc2       => _threadRc2.Value!;
    public static DES          SharedDes       => _threadDes.Value!;

    public static SymmetricAlgorithm? CreateAlgorithm(HelpLevel provider, bool useShared = true) => provider switch {
        HelpLevel.Aes       => useShared ? SharedAes : Aes.Create(),
        HelpLevel.TripleDes => useShared ? SharedTripleDes : TripleDES.Create(),
        HelpLevel.Rc2       => useShared ? SharedRc2 : RC2.Create(),
        HelpLevel.Des       => useShared ? SharedDes : DES.Create(),
        _                   => null
    };

    /// <summary>
    /// Falls back to a default when the requested size is not valid. Aes with 100 gives 256; Rc2
    /// with 44 gives 128 because 44 is not a multiple of 8; Des is always 64; an unknown provider
    /// gives 0.
    /// </summary>
    public static int GetValidKeySize(HelpLevel provider, int keySize = 0) => provider switch {
        HelpLevel.Aes       => keySize is 128 or 192 or 256 ? keySize : 256,
        HelpLevel.TripleDes => keySize is 128 or 192 ? keySize : 192,
        HelpLevel.Rc2       => keySize >= 40 && keySize <= 128 && keySize % 8 == 0 ? keySize : 128,
        HelpLevel.Des       => 64,
        _                   => 0
    };

    public static KeyMaterial DeriveKeyAndIv(HelpLevel provider, string password, int keySize = 0) {
        if (StringExtensions.IsEmpty(password))
            return new KeyMaterial([], []);
        // Key and IV each take length bytes. For Aes at 256 bits, length is 32, the key is
        // derived[0..32) and the iv is derived[32..64). So derived must hold at least twice length
        // bytes, or BlockCopy throws.
        int length = GetValidKeySize(provider, keySize) / 8;
        byte[] derived = KeyDeriver.DeriveBytes(password, StatusCode2.SHA512, new BindingOptions<TextEncoding>(TextEncoding.Utf8Default), 0);
        byte[] key = new byte[length];
        byte[] iv = new byte[length];
        Buffer.BlockCopy(derived, 0, key, 0, length);
        Buffer.BlockCopy(derived, length, iv, 0, length);
        return new KeyMaterial(key, iv);
    }

    public static byte[] EncryptWithPassword(byte[] data, HelpLevel provider, string password, int keySize = 0, PaddingMode? paddingMode = null) {
        // An empty password returns the input array itself, unencrypted.
        if (StringExtensions.IsEmpty(password))
            return data;
        SymmetricAlgorithm algorithm = CreateAlgorithm(provider, true)!;
        KeyMaterial material = DeriveKeyAndIv(provider, password, keySize);
        return EncryptBytes(data, algorithm, material.Key, material.Iv, false, paddingMode);
    }

    public static byte[] DecryptWithPassword(byte[] data, HelpLevel provider, string password, int keySize = 0, PaddingMode? paddingMode = null) {
        if (StringExtensions.IsEmpty(password))
            return data;
        SymmetricAlgorithm algorithm = CreateAlgorithm(provider, true)!;
        KeyMaterial material = DeriveKeyAndIv(provider, password, keySize);
        return DecryptBytes(data, algorithm, material.Key, material.Iv, false, paddingMode);
    }

    public static byte[] EncryptBytes(byte[]? data, SymmetricAlgorithm algorithm, byte[] key, byte[] iv, bool adjustBlockSize = false, PaddingMode? paddingMode = null) {
        if (data == null || data.Length == 0)
            return [];
        // With adjustBlockSize, the block size follows the key length. Otherwise an IV longer than
        // the block is cut to its first block: a 32-byte derived IV on Aes with a 128-bit block
        // keeps bytes 0 to 15.
        if (adjustBlockSize)
            algorithm.BlockSize = key.Length * 8;
        else if (algorithm.BlockSize < iv.Length * 8)
            iv = iv.AsSpan().Slice(0, algorithm.BlockSize / 8).ToArray();
        // A null paddingMode leaves whatever padding the instance already has, including padding
        // set by an earlier call on a shared instance.
        if (paddingMode.HasValue)
            algorithm.Padding = paddingMode.Value;
        ICryptoTransform transform = algorithm.CreateEncryptor(key, iv);
        byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
        transform.Dispose();
        return result;
    }

    public static byte[] DecryptBytes(byte[]? data, SymmetricAlgorithm algorithm, byte[] key, byte[] iv, bool adjustBlockSize = false, PaddingMode? paddingMode = null) {
        if (data == null || data.Length == 0)
            return [];
        if (adjustBlockSize)
            algorithm.BlockSize = key.Length * 8;
        else if (algorithm.BlockSize < iv.Length * 8)
            iv = iv.AsSpan().Slice(0, algorithm.BlockSize / 8).ToArray();
        if (paddingMode.HasValue)
            algorithm.Padding = paddingMode.Value;
        ICryptoTransform transform = algorithm.CreateDecryptor(key, iv);
        byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
        transform.Dispose();
        return result;
    }

    /// <summary>
    /// Empty text returns an empty string. Otherwise the text is Base64-decoded, decrypted with the
    /// given key and IV, and decoded through encoding.Inner.
    /// </summary>
    public static string DecryptBase64(string text, SymmetricAlgorithm algorithm, byte[] key, byte[] iv, TextEncoding encoding = default) =>
        !StringExtensions.IsEmpty(text) ? encoding.Inner.GetString(DecryptBytes(Convert.FromBase64String(text), algorithm, key, iv, false, null)) : "";

    public static byte[] EncryptDes(byte[]? data, byte[] key, byte[] iv) {
        if (data == null || data.Length == 0)
            return [];
        using DESCryptoServiceProvider des = new();
        // Uses a fresh DES provider for each call rather than the shared one, and clears it after
        // the transform.
        byte[] result = EncryptBytes(data, des, key, iv, false, null);
        des.Clear();
        return result;
    }

    public static byte[] DecryptDes(byte[]? data, byte[] key, byte[] iv) {
        if (data == null || data.Length == 0)
            return [];
        using DESCryptoServiceProvider des = new();
        byte[] result = DecryptBytes(data, des, key, iv, false, null);
        des.Clear();
        return result;
    }
}
