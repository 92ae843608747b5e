/*
 * Extension methods that encrypt a string with DES using the fixed key and IV fields and return
 * Base64, and that reverse the process. Both sides convert text as UTF-16 through
 * Encoding.Unicode, so Decrypt only reads back strings produced by Crypt.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class StringUtil
{
    private static byte[] key = Encoding.ASCII.GetBytes("KEY_HERE");
    private static byte[] iv = Encoding.ASCII.GetBytes("IV__HERE");

    public static string Crypt(this string text)
    {
        SymmetricAlgorithm algorithm = DES.Create();
        ICryptoTransform transform = algorithm.CreateEncryptor(key, iv);
        byte[] input = Encoding.Unicode.GetBytes(text);
        byte[] output = transform.TransformFinalBlock(input, 0, input.Length);
        return Convert.ToBase64String(output);
    }

    public static string Decrypt(this string text)
    {
        SymmetricAlgorithm algorithm = DES.Create();
        ICryptoTransform transform = algorithm.CreateDecryptor(key, iv);
        byte[] input = Convert.FromBase64String(text);
        byte[] output = transform.TransformFinalBlock(input, 0, input.Length);
        return Encoding.Unicode.GetString(output);
    }
}
