// Stand-in for the Unity engine's services (UnityEngine): prefs that live for the run, folders,
// the log, held keys, vibration and screenshots of a blank stand-in screen.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			values.TryGetValue(key, out var value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		static string m_PersistentDataPath;

		/// <summary>Set by the start and the tests; created if missing.</summary>
		public static string persistentDataPath
		{
			get { return m_PersistentDataPath; }
			set
			{
				Directory.CreateDirectory(value);
				m_PersistentDataPath = value;
			}
		}

		/// <summary>The build's output folder, which holds StreamingAssets/.</summary>
		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.Held.Contains(key);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Debug.Log("Handheld: vibrated");
		}
	}

	public static class ScreenCapture
	{
		/// <summary>Writes a blank PNG of the stand-in screen's size; a relative name lands in persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
				z.Write(new byte[(Engine.ScreenWidth * 3 + 1) * Engine.ScreenHeight]);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, Engine.ScreenWidth);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Engine.ScreenHeight);
			header[8] = 8;
			header[9] = 2;
			using (var png = File.Create(Path.Combine(Application.persistentDataPath, filename)))
			{
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(png, "IHDR", header);
				Chunk(png, "IDAT", pixels.ToArray());
				Chunk(png, "IEND", new byte[0]);
			}
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			var chunk = new byte[data.Length + 12];
			BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
			data.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < chunk.Length - 4; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(chunk.Length - 4), ~crc);
			png.Write(chunk);
		}
	}
}
