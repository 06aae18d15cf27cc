/*
 * Encrypts and decrypts ASCII strings with Triple DES in ECB mode, keyed by the MD5 hash of a key
 * string, and carries ciphertext as Base64. The one-argument overloads use the device's unique
 * identifier as the key, so their output decrypts only with that same identifier. No method
 * throws: on failure each returns "Wrong Input. " followed by the exception message, so callers
 * get a string either way.
 */
using System.Security.Cryptography;
using System;
using System.Text;
using UnityEngine;
	
public class StringEncryption
{
	
	/// <summary>
	/// Read once, when the class is first initialized.
	/// </summary>
	static string _key = SystemInfo.deviceUniqueIdentifier;
	 
	/// <summary>
	/// 加密
	/// </summary>
	public static string Encrypt (string strToEncrypt)
	{
		try {
			return Encrypt (strToEncrypt, _key);
		} catch (System.Exception ex) {	
			return "Wrong Input. " + ex.Message;
		}
	}
	 
	/// <summary>
	/// 解密
	/// </summary>
	public static string Decrypt (string strEncrypted)
	{
		try {
			return Decrypt (strEncrypted, _key);
		} catch (System.Exception ex) {
			return "Wrong Input. " + ex.Message;
		}
	}
	 
	/// <summary>
	/// 加密
	/// </summary>
	public static string Encrypt (string strToEncrypt, string strKey)
	{
		try {
			TripleDESCryptoServiceProvider objDESCrypto = new TripleDESCryptoServiceProvider ();
			MD5CryptoServiceProvider objHashMD5 = new MD5CryptoServiceProvider ();
			byte[] byteHash, byteBuff;
			string strTempKey = strKey;
			// MD5 gives 16 bytes, a valid Triple DES key length, so a key string of any length
			// works.
			byteHash = objHashMD5.ComputeHash (System.Text.Encoding.ASCII.GetBytes (strTempKey));
			objHashMD5 = null;
			objDESCrypto.Key = byteHash;
			objDESCrypto.Mode = CipherMode.ECB;
			// ASCII encoding turns characters outside ASCII into question marks, so such text does
			// not come back unchanged.
			byteBuff = System.Text.Encoding.ASCII.GetBytes (strToEncrypt);
			return Convert.ToBase64String (objDESCrypto.CreateEncryptor ().TransformFinalBlock (byteBuff, 0, byteBuff.Length));
		} catch (System.Exception ex) {
			return "Wrong Input. " + ex.Message;
		}
	}
	 
	
	/// <summary>
	/// 解密
	/// </summary>
	public static string Decrypt (string strEncrypted, string strKey)
	{
		try {
			TripleDESCryptoServiceProvider objDESCrypto = new TripleDESCryptoServiceProvider ();
			MD5CryptoServiceProvider objHashMD5 = new MD5CryptoServiceProvider ();
			byte[] byteHash, byteBuff;
			string strTempKey = strKey;
			byteHash = objHashMD5.ComputeHash (System.Text.Encoding.ASCII.GetBytes (strTempKey));
			objHashMD5 = null;
			objDESCrypto.Key = byteHash;
			objDESCrypto.Mode = CipherMode.ECB; 
			// Invalid Base64 throws here and ends in the error text.
			byteBuff = Convert.FromBase64String (strEncrypted);
			string strDecrypted = System.Text.Encoding.ASCII.GetString (objDESCrypto.CreateDecryptor ().TransformFinalBlock (byteBuff, 0, byteBuff.Length));
			objDESCrypto = null;
			return strDecrypted;
		} catch (System.Exception ex) {
			return "Wrong Input. " + ex.Message;
		}
	}
	 
}
