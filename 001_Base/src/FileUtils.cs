/*
 * Wraps file reads, writes, appends, copies and directory creation so that operations on the same
 * path string run one at a time. It does this through a shared map from path to lock object. Each
 * operation logs before and after itself and logs any exception before rethrowing it. The XML
 * helpers serialize in memory and then go through Write and Read, so they get the same locking.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Base
{
	public static class FileUtils
	{
		/// <summary>
		/// Map of <see cref="FileSystemInfo.FullName"/> to their lock object
		/// </summary>
		private static readonly ConcurrentDictionary<string, object> fileLocks = new ConcurrentDictionary<string, object>();

		/// <summary>
		/// With ensureValidPath the path is cleaned first, so the lock key is the cleaned path.
		/// </summary>
		public static void Write(string filePath, string contents, bool ensureValidPath = false)
		{
			if (ensureValidPath)
			{
				filePath = RemoveIllegalFileCharacters(filePath);
			}

			// TryGetValue avoids allocating a lock on the common path. When two threads race,
			// GetOrAdd returns whichever object was stored first, so both end up locking the same
			// one.
			if(!fileLocks.TryGetValue(filePath, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(filePath, sync);
			}

			lock (sync)
			{
				Logger.LogDebug("Writing " + filePath, callerMethodName: nameof(Write), formatProvider: true);

				try
				{
					File.WriteAllText(filePath, contents);
					Logger.LogDebug("Wrote to file " + filePath, callerMethodName: nameof(Write), formatProvider: true);
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to write file: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(Write), formatProvider: true);
					// A bare throw keeps the original stack trace after the failure has been
					// logged.
					throw;
				}
			}
		}

		public static void WriteBytes(string filePath, byte[] contents, bool ensureValidPath = false)
		{
			if (ensureValidPath)
			{
				filePath = RemoveIllegalFileCharacters(filePath);
			}

			if(!fileLocks.TryGetValue(filePath, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(filePath, sync);
			}

			lock (sync)
			{
				Logger.LogDebug("Writing " + filePath, callerMethodName: nameof(WriteBytes), formatProvider: true);

				try
				{
					File.WriteAllBytes(filePath, contents);
					Logger.LogDebug("Wrote to file " + filePath, callerMethodName: nameof(WriteBytes), formatProvider: true);
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to write file: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(WriteBytes), formatProvider: true);
					throw;
				}
			}
		}

		/// <summary>
		/// Append does not clean the path, so its lock key is the exact string given.
		/// </summary>
		public static void Append(string filePath, string textToAppend)
		{
			if(!fileLocks.TryGetValue(filePath, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(filePath, sync);
			}

			lock (sync)
			{
				Logger.LogDebug("Appending " + filePath, callerMethodName: nameof(Append), formatProvider: true);

				try
				{
					File.AppendAllText(filePath, textToAppend);
					Logger.LogDebug("Appended to file " + filePath, callerMethodName: nameof(Append), formatProvider: true);
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to append file: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(Append), formatProvider: true);
					throw;
				}
			}
		}

		public static string Read(string filePath)
		{
			if(!fileLocks.TryGetValue(filePath, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(filePath, sync);
			}

			lock (sync)
			{
				Logger.LogDebug("Reading " + filePath, callerMethodName: nameof(Read), formatProvider: true);

				try
				{
					var contents = File.ReadAllText(filePath);

					Logger.LogDebug("Read file " + filePath, callerMethodName: nameof(Read), formatProvider: true);

					return contents;
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to read file: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(Read), formatProvider: true);
					throw;
				}
			}
		}

		public static byte[] ReadBytes(string filePath)
		{
			if(!fileLocks.TryGetValue(filePath, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(filePath, sync);
			}

			lock (sync)
			{
				Logger.LogDebug("Reading " + filePath, callerMethodName: nameof(ReadBytes), formatProvider: true);

				try
				{
					var contents = File.ReadAllBytes(filePath);

					Logger.LogDebug("Read file " + filePath, callerMethodName: nameof(ReadBytes), formatProvider: true);

					return contents;
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to read file: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(ReadBytes), formatProvider: true);
					throw;
				}
			}
		}

		/// <summary>	Copys a file. </summary>
		/// <param name="filePath">	   	Full pathname of the file path.</param>
		/// <param name="copyPath">   	Full pathname of the copy file.</param>
		/// <param name="overwrite">   	(Optional) True to overwrite.</param>
		public static void CopyFile(string filePath, string copyPath, bool overwrite = false)
		{
			// Paths are keyed as given; two spellings of the same file get different locks.
			if(!fileLocks.TryGetValue(filePath, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(filePath, sync);
			}

			if(!fileLocks.TryGetValue(copyPath, out object copySync))
			{
				copySync = new object();
				copySync = fileLocks.GetOrAdd(copyPath, copySync);
			}

			// Both paths are locked so neither file changes during the copy, always in the same
			// (ordinal) order so that two copies in opposite directions cannot wait on each other;
			// when the two paths are equal, the lock is simply reentered. Without overwrite, an
			// existing target throws.
			lock (string.CompareOrdinal(filePath, copyPath) < 0 ? sync : copySync)
			lock (string.CompareOrdinal(filePath, copyPath) < 0 ? copySync : sync)
			{
				Logger.LogDebug("Copying " + filePath, callerMethodName: nameof(CopyFile), formatProvider: true);

				try
				{
					File.Copy(filePath, copyPath, overwrite);

					Logger.LogDebug("Copied file " + filePath, callerMethodName: nameof(CopyFile), formatProvider: true);
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to copy file: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(CopyFile), formatProvider: true);
					throw;
				}
			}
		}

		/// <summary>
		/// The object is serialized into memory first, so a serializer failure leaves the target
		/// file untouched.
		/// </summary>
		public static void SerializeXML<T>(string filePath, T objectToSerialize)
		{
			var text = new System.Text.StringBuilder();
			using (System.IO.TextWriter writer = new System.IO.StringWriter(text))
			{
				var vSerializer = new XmlSerializer(typeof(T));
				vSerializer.Serialize(writer, objectToSerialize);
			}

			Write(filePath, text.ToString());
		}

		/// <summary>
		/// The lock is held only while the text is read; deserialization happens after it is
		/// released.
		/// </summary>
		public static T DeserializeXML<T>(string filePath)
		{
			string text = Read(filePath);

			using (System.IO.TextReader reader = new System.IO.StringReader(text))
			{
				var vSerializer = new XmlSerializer(typeof(T));
				return (T)vSerializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Creating a directory that already exists succeeds, so repeated dumps into one folder do
		/// not fail here.
		/// </summary>
		public static void CreateDirectory(string path)
		{
			if(!fileLocks.TryGetValue(path, out object sync))
			{
				sync = new object();
				sync = fileLocks.GetOrAdd(path, sync);
			}

			lock (sync)
			{
				Logger.LogDebug("Creating dir " + path, callerMethodName: nameof(CreateDirectory), formatProvider: true);

				try
				{
					Directory.CreateDirectory(path);

					Logger.LogDebug("Created dir " + path, callerMethodName: nameof(CreateDirectory), formatProvider: true);
				}
				catch (Exception ex)
				{
					Logger.LogDebug($"Failed to create dir: [{ex.GetType()}] {ex.Message}\n{ex.StackTrace}", callerMethodName: nameof(CreateDirectory), formatProvider: true);
					throw;
				}
			}
		}

		private static string RemoveIllegalFileCharacters(string filePath)
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				// Every invalid character of the file name becomes one '_', so the file name "a?b*"
				// gives "a_b_"; the folders before it are kept.
				int nameStart = filePath.LastIndexOfAny(new[] { '\\', '/' }) + 1;
				return filePath.Substring(0, nameStart) + string.Join("_", filePath.Substring(nameStart).Split(Path.GetInvalidFileNameChars()));
			}

			// Outside Windows the whole path is split on the invalid file-name characters except
			// '/', so each invalid character becomes one '_' and the directory separators are
			// kept.
			return string.Join("_", filePath.Split(Path.GetInvalidFileNameChars().Except(new[] { '/' }).ToArray()));
		}
	}
}
