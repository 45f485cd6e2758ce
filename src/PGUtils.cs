/*
 * Static helpers used across the program: reversible text packing (ROT13 over Base64),
 * password-based DES encryption that stores its IV in the output, joining list items into strings,
 * random strings drawn from a cryptographic generator, and adding callbacks to a Unity
 * EventTrigger. Pack and UnPack run the same two steps in opposite order. Because the letter
 * rotation is its own inverse, UnPack(Pack(x)) returns x. DES_Encrypt and DES_Decrypt share one
 * layout, an 8-byte IV followed by ciphertext, all Base64 encoded. Only the pass that encrypted a
 * string can decrypt it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public static class PGUtils
{
	public static string UnPack(string s)
	{ 
		// The rotation is undone first because Pack rotated the Base64 text last.
		// Convert.FromBase64String throws FormatException if the result is not valid Base64.
		s = rot( s );
		return base64_decode(s);
	}
	
	public static string Pack(string s)
	{
		s = base64_encode(s);
		// Rotation runs last, so only the Base64 letters change; digits, '+', '/' and '=' pass
		// through unchanged.
		return rot(s);
	}
	
    public static string rot(string input)
    {
	    StringBuilder output = new StringBuilder();
	    System.Text.RegularExpressions.Regex letter = new System.Text.RegularExpressions.Regex("[A-Za-z]");
	    foreach ( char c in input )
	    {
	    	if( letter.IsMatch (c.ToString()))
		    {
		    	// Moves each ASCII letter 13 places and keeps its case: c & 223 clears the
		    	// lowercase bit and c & 32 puts it back. For 'a' (97): 97 & 223 = 65, (65 - 52) %
		    	// 26 = 13, and 13 + 32 + 65 = 110, which is 'n'. The same formula maps 'n' back to
		    	// 'a'.
		    	int p = ((c & 223) - 52) % 26 + (c & 32) + 65;
		    	output.Append((char)p);
		    }
		    else
		    {
		    	output.Append(c);
		    }
		}
		return output.ToString();
    }

    public static string base64_decode(string s)
    {
		byte[] b = Convert.FromBase64String(s);
		return Encoding.UTF8.GetString(b);
    }

    public static string base64_encode(string s)
    {
		byte[] b = Encoding.UTF8.GetBytes(s);
		return Convert.ToBase64String(b);
    }
    
    public static string DES_Encrypt(string data, string pass)
    {
        // If data or pass is null or empty, the method returns an empty string instead of
        // ciphertext.
        if( string.IsNullOrEmpty(data) || string.IsNullOrEmpty(pass) ) return string.Empty;
	    DESCryptoServiceProvider rDES = new DESCryptoServiceProvider();
	
	    // Each call makes a fresh random IV, which also serves as the PBKDF2 salt, so the same
	    // data and pass give different output every time.
	    rDES.GenerateIV();
	    Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(pass, rDES.IV, 1000);
	
	    byte[] lKey = key.GetBytes(8);
	    using (MemoryStream rMemoryStream = new MemoryStream())
	    {
	        using (CryptoStream rCryptoStream = new CryptoStream(rMemoryStream, rDES.CreateEncryptor(lKey, rDES.IV), CryptoStreamMode.Write))
	        {
	            // The IV is written straight to the underlying stream before any ciphertext.
	            // DES_Decrypt reads these first 8 bytes back as both IV and salt.
	            rMemoryStream.Write(rDES.IV, 0, rDES.IV.Length);
	
	            byte[] parrayBytes = Encoding.UTF8.GetBytes(data);
	            rCryptoStream.Write(parrayBytes, 0, parrayBytes.Length);
	            // Flushing the final block writes the padded last block before the buffer is
	            // copied out; without it the output would be cut short.
	            rCryptoStream.FlushFinalBlock();

	            return Convert.ToBase64String(rMemoryStream.ToArray());
	        }
	    }
    }
    
    public static string DES_Decrypt(string data, string pass)
    {
        if( string.IsNullOrEmpty(data) || string.IsNullOrEmpty(pass) ) return string.Empty;
	    byte[] parrayBytes = Convert.FromBase64String(data);
	    using (MemoryStream rMemoryStream = new MemoryStream(parrayBytes))
	    {
	        DESCryptoServiceProvider rDES = new DESCryptoServiceProvider();
	
	        // get iv
	        byte[] rIV = new byte[8];
	        // Reading the IV moves the stream forward, so the CryptoStream below starts at the
	        // first ciphertext byte.
	        rMemoryStream.Read(rIV, 0, rIV.Length);
	
	        // get key
	        Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(pass, rIV, 1000);
	        byte[] lKey = key.GetBytes(8);
	
	        using (CryptoStream rCryptoStream = new CryptoStream(rMemoryStream, rDES.CreateDecryptor(lKey, rIV), CryptoStreamMode.Read))
	        {
	            using (StreamReader rStreamReader = new StreamReader(rCryptoStream))
	            {
                    // StreamReader decodes the decrypted bytes, detecting UTF-8 by default, which
                    // matches the encoding DES_Encrypt used.
                    return rStreamReader.ReadToEnd();
	            }
	        }
	    }
    }
    	
	public static string ToSemiColonString<T>(this IList<T> thisList)
	{
		string s = string.Empty;

		// Puts ';' between items and none at the end, so [1, 2, 3] gives "1;2;3" and an empty list
		// gives an empty string.
		for(int i = 0; i < thisList.Count; i++)
		{
			s += thisList[i];
			if( i < thisList.Count-1)
			{
				s += ";";
			}
		}
		return s;
	}
	
	public static string ToCommaString<T>(this IList<T> thisList)
	{
		string s = string.Empty;
		
		for(int i = 0; i < thisList.Count; i++)
		{
			s += thisList[i];
			if( i < thisList.Count-1)
			{
				s += ",";
			}
		}
		return s;
	}
	
	public static string GetRandomAllAlphaNumerics(int cnt = 10)
	{						
		return GetRandomWithCharSet(cnt, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789");
	}
	
	public static string GetRandomHexNumber(int cnt = 10)
	{
		return GetRandomWithCharSet(cnt, "ABCDEF0123456789");
	}
	
	public static string GetRandomNumber(int cnt = 10)
	{
		return GetRandomWithCharSet(cnt, "0123456789");
	}
	
	public static string GetRandomWithCharSet(int cnt, string charset)
	{
		string s = string.Empty;
		
		using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
		{
			byte[] buffer = new byte[4];
			for(int i = 0 ; i < cnt ; i++)
			{
				random.GetBytes(buffer);
				// Four random bytes form a uint, which is reduced modulo the charset length. For
				// 1000 and the 16-character hex set, 1000 % 16 = 8, which picks '2'. An empty
				// charset throws DivideByZeroException, and a cnt of zero or less returns an empty
				// string.
				s += charset[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)charset.Length)];
			}
		}
		
		return s;
	}

	public static void AddEventTrigger(EventTrigger eventTrigger, UnityAction<BaseEventData> action, EventTriggerType triggerType)
	{
		var trigger = new EventTrigger.TriggerEvent();
		trigger.AddListener(eventData => { action(eventData); });
		var entry = new EventTrigger.Entry { callback = trigger, eventID = triggerType  };
		// A new EventTrigger may have a null delegates list, so the list is created on first use.
		// Every call appends a new entry, so calling it twice with the same action adds the
		// callback twice.
		if (eventTrigger.delegates == null) { eventTrigger.delegates = new List<EventTrigger.Entry>(); }
		eventTrigger.delegates.Add(entry);
	}
}
