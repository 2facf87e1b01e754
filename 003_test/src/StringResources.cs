/*
 * Returns text for numeric ids from an embedded resource and caches each result. On the first miss
 * GetString opens the resource and reads a header that selects either a shared key or per-entry
 * keys. Each id maps to a stream offset holding an optional key, a length and the encoded bytes,
 * which ByteDecryptor.Transform and an optional token mask turn into ANSI or UTF-16 text.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;

internal static class StringResources
{
    /// <summary>
    /// When the cache reaches 300 entries, the reader and keys are released.
    /// </summary>
    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(300);
    private static BinaryReader reader;
    private static byte[] sharedKey;
    private static short defaultKeyLength;
    private static bool useIdStrings;
    private static byte[] publicKeyToken;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(int id)
    {
        string value;
        // The lock also guards the shared reader and its stream position, which every miss moves.
        lock (cache)
        {
            if (cache.TryGetValue(id, out value))
            {
                return value;
            }

            if (reader == null)
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                var assembly = Assembly.GetCallingAssembly();

                useIdStrings = false;
                reader = new BinaryReader(executingAssembly.GetManifestResourceStream("\u200b\u2002\u200a\u2003\u2009\u2009\u2004\u2008\u2007"));

                // A header of zero means there is no shared key: a default key length follows, and
                // -1 there means each entry stores its own key length.
                short header = (short)(reader.ReadInt16() ^ -8758);
                if (header == 0)
                {
                    defaultKeyLength = (short)(reader.ReadInt16() ^ -15711);
                }
                else
                {
                    sharedKey = reader.ReadBytes(header);
                }

                assembly = executingAssembly;

                var assemblyName = assembly.GetName();

                publicKeyToken = assemblyName.GetPublicKeyToken();

                if (publicKeyToken != null && publicKeyToken.Length == 0)
                {
                    publicKeyToken = null;
                }
            }

            // The id, XORed with a constant, gives the entry's byte offset in the resource.
            int offset = id ^ 148055908;
            reader.BaseStream.Position = offset;

            byte[] key;
            if (sharedKey != null)
            {
                key = sharedKey;
            }
            else
            {
                short keyLength = defaultKeyLength == -1 ? (short)(reader.ReadInt16() ^ -18384 ^ offset) : defaultKeyLength;
                key = keyLength == 0 ? null : reader.ReadBytes(keyLength);
            }
            int length = reader.ReadInt32() ^ offset ^ -842681107;
            // The top bit of the stored length marks one byte per character; it is masked off to
            // get the byte count.
            var isAnsi = length < 0;
            if (isAnsi)
            {
                length &= int.MaxValue;
            }

            byte[] data = ByteDecryptor.Transform(key, reader.ReadBytes(length));

            if (publicKeyToken != null != useIdStrings)
            {
                for (int i = 0; i < length; i++)
                {
                    // Each public key token byte, cycling through eight, is rotated left by three
                    // bits (0x81 becomes 0x0C) and XORed into the data.
                    byte tokenByte = publicKeyToken[i & 7];
                    tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
                    data[i] = (byte)(data[i] ^ tokenByte);
                }
            }

            if (isAnsi && !useIdStrings)
            {
                char[] chars = new char[length];
                for (int i = 0; i < length; i++)
                {
                    chars[i] = (char)data[i];
                }
                value = new string(chars);
            }
            else
            {
                value = Encoding.Unicode.GetString(data, 0, data.Length);
            }

            if (useIdStrings)
            {
                value = (id + length ^ 936568).ToString("X");
            }

            // Interning makes equal strings share one instance.
            value = string.Intern(value);
            cache.Add(id, value);
            // On the 300th entry the reader is closed; a later miss reopens the resource and
            // rereads the header.
            if (cache.Count == 300)
            {
                reader.Close();
                reader = null;
                publicKeyToken = null;
                sharedKey = null;
            }
        }

        return value;
    }
}
/// <summary>
/// Transforms data in place and returns the same array; the key needs at least three bytes.
/// </summary>
internal static class ByteDecryptor {
    public static byte[] Transform(byte[] key, byte[] data) {
        byte keyByte = key[1];
        int length = data.Length;
        byte previous = (byte)(length + 11 ^ keyByte + 7);
        uint state = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        ushort random = 0;
        // A linear congruential step runs on every second byte; the low byte of its upper half is
        // used at even indexes and the high byte at odd ones. Each output mixes the key byte, the
        // previous input byte plus 3, and that byte.
        for (int i = 0; i < length; i++) {
            if ((i & 1) == 0) {
                state = state * 214013u + 2531011u;
                random = (ushort)(state >> 16);
            }
            byte randomByte = (byte)random;
            random >>= 8;
            byte current = data[i];
            data[i] = (byte)(current ^ keyByte ^ (previous + 3) ^ randomByte);
            previous = current;
        }
        return data;
    }
}
