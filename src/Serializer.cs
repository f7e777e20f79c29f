/*
 * Converts objects to bytes with BinaryFormatter and back again. The bytes can also be wrapped as
 * Base64 text so they can be stored as a string. Each serialize method returns the full stream
 * contents. Each deserialize method casts the result to T, so a type mismatch throws
 * InvalidCastException.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


/// <summary>
/// 오브젝트를 스트링으로 변환하는 직렬화 클래스.
/// </summary>
public class Serializer
{
	/// <summary>
	/// object > Base64 string
	/// </summary>
	public static string ObjectToStringSerialize(object obj)
	{
		using (MemoryStream memoryStream = new MemoryStream())
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, obj);
			memoryStream.Flush();
			memoryStream.Position = 0;

			return Convert.ToBase64String(memoryStream.ToArray());
		}
	}

	public static byte[] ObjectToByteArraySerialize(object obj)
	{
		using (MemoryStream memoryStream = new MemoryStream())
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, obj);
			memoryStream.Flush();
			memoryStream.Position = 0;

			return memoryStream.ToArray();
		}
	}
	/// <summary>
	/// Base64 string > object
	/// </summary>
	public static T Deserialize<T>(string base64Text)
	{
		// Null or empty text gives default(T) instead of throwing, but malformed Base64 still
		// throws from Convert.FromBase64String.
		if (base64Text != null && base64Text != string.Empty)
		{   
			byte[] dataBytes = Convert.FromBase64String(base64Text);

			using (MemoryStream memoryStream = new MemoryStream(dataBytes))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				memoryStream.Seek(0, SeekOrigin.Begin);

				return (T)binaryFormatter.Deserialize(memoryStream);
			}
		}
		return default(T);
	}

	public static T Deserialize<T>(byte[] byteData)
	{
		// This overload has no null or empty guard, unlike the string overload.
		using (MemoryStream memoryStream = new MemoryStream(byteData))
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			memoryStream.Seek(0, SeekOrigin.Begin);

			return (T)binaryFormatter.Deserialize(memoryStream);
		}
	}
}
