using System;
using System.IO;
using System.Text;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// File helpers. Binary files travel as text: each byte in decimal followed by the separator,
	/// so the bytes 7, 200 with ":" give "7:200:" (the same form as IconsToolbox.ConvertBitmapToString).
	/// </summary>
	public static class GenericTools
	{
		/// <summary>
		/// Reads a file into the text form above; null when the file cannot be read.
		/// </summary>
		public static string BinaryFileToBytes(string filePath, string separator)
		{
			try
			{
				byte[] data = File.ReadAllBytes(filePath);
				StringBuilder text = new StringBuilder(data.Length * 4);
				foreach (byte b in data)
				{
					text.Append(b).Append(separator);
				}
				return text.ToString();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return null;
			}
		}

		/// <summary>
		/// Writes the bytes of the text form above to a file; false when the data cannot be
		/// decoded or the file cannot be written.
		/// </summary>
		public static bool BytesToBinaryFile(string data, string filePath, char[] separator)
		{
			try
			{
				string[] values = data.Split(separator, StringSplitOptions.RemoveEmptyEntries);
				byte[] bytes = new byte[values.Length];
				for (int i = 0; i < values.Length; i++)
				{
					bytes[i] = Convert.ToByte(values[i]);
				}
				File.WriteAllBytes(filePath, bytes);
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}
		}

		public static void WriteTextFile(string filePath, string data, FileMode mode)
		{
			using (StreamWriter writer = new StreamWriter(new FileStream(filePath, mode, FileAccess.Write)))
			{
				writer.Write(data);
			}
		}

		public static string ReadTextFile(string filePath)
		{
			return File.ReadAllText(filePath, Encoding.Default);
		}

		/// <summary>
		/// The files of both arrays, first then second, with a file present in both kept once.
		/// </summary>
		public static FileInfo[] MergeFileInfoArrays(FileInfo[] first, FileInfo[] second)
		{
			System.Collections.ArrayList files = new System.Collections.ArrayList(first);
			foreach (FileInfo f in second)
			{
				bool found = false;
				foreach (FileInfo g in first)
				{
					if (g.FullName == f.FullName)
						found = true;
				}
				if (!found)
					files.Add(f);
			}
			return (FileInfo[])files.ToArray(typeof(FileInfo));
		}
	}
}
