// Stands in for the device that the editor sends resources to; not part of the program. It answers
// the packets of frmSendData.SendProcess on a serial line (one end of a socat pty pair) and stores
// each archive it receives as a file per memory block in the folder it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace GarviRenDevice
{
	static class Program
	{
		// Frame: STX, command, 4-byte little-endian length, data, 8-bit sum of all but STX
		const byte STX = 0xAA;
		const byte UpdateMode = 0x10;
		const byte UpdateExit = 0x11;
		const byte Progress = 0x15;
		const byte VersionInfo = 0x20;
		const byte ResourceEraseBlock = 0x30;
		const byte ResourceWriteBlock = 0x31;

		/// <summary>One progress step per flash sector</summary>
		const int Sector = 4096;
		/// <summary>Memory blocks in the version record's rsrc table</summary>
		const int BlockCount = 14;

		static Stream input;
		static Stream output;
		static string folder;

		static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: GarviRenDevice <serial line> <folder>");
				return 2;
			}
			folder = args[1];
			Directory.CreateDirectory(folder);

			using (input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
			{
				Console.WriteLine("Listening on " + args[0]);
				byte command;
				byte[] data;
				while (ReadFrame(out command, out data))
				{
					Answer(command, data);
				}
			}
			return 0;
		}

		static int ReadByte()
		{
			int b = input.ReadByte();
			if (b < 0)
				throw new EndOfStreamException();
			return b;
		}

		/// <summary>Reads up to the next frame whose sum is right; false when the line ends</summary>
		static bool ReadFrame(out byte command, out byte[] data)
		{
			try
			{
				while (true)
				{
					if (ReadByte() != STX)
						continue;

					command = (byte)ReadByte();
					byte sum = command;
					byte[] length = new byte[4];
					for (int i = 0; i < 4; i++)
					{
						length[i] = (byte)ReadByte();
						sum += length[i];
					}
					data = new byte[BitConverter.ToInt32(length, 0)];
					for (int i = 0; i < data.Length; i++)
					{
						data[i] = (byte)ReadByte();
						sum += data[i];
					}
					if ((byte)ReadByte() == sum)
						return true;
				}
			}
			catch (IOException)
			{
				command = 0;
				data = null;
				return false;
			}
		}

		static void Send(byte command, byte[] data)
		{
			List<byte> frame = new List<byte> { STX, command };
			frame.AddRange(BitConverter.GetBytes(data.Length));
			frame.AddRange(data);
			byte sum = 0;
			for (int i = 1; i < frame.Count; i++)
				sum += frame[i];
			frame.Add(sum);

			output.Write(frame.ToArray(), 0, frame.Count);
			output.Flush();
		}

		static void Answer(byte command, byte[] data)
		{
			switch (command)
			{
				case UpdateMode:
				case UpdateExit:
					Send(command, new byte[0]);
					break;
				case VersionInfo:
					Send(VersionInfo, Version());
					break;
				case ResourceWriteBlock:
					WriteBlock(data);
					break;
			}
		}

		static string StoredFile(int block)
		{
			return Path.Combine(folder, "block" + block + ".mcfbin");
		}

		/// <summary>The 104-byte version record; its rsrc table holds the bytes stored per block</summary>
		static byte[] Version()
		{
			byte[] record = new byte[104];
			BitConverter.GetBytes(record.Length).CopyTo(record, 0);
			record[43] = 1; // major
			for (int block = 0; block < BlockCount; block++)
			{
				string file = StoredFile(block);
				uint stored = File.Exists(file) ? (uint)new FileInfo(file).Length : 0;
				BitConverter.GetBytes(stored).CopyTo(record, 44 + 4 * block);
			}
			return record;
		}

		/// <summary>Data: the block, then the archive. Erases and writes one sector a step.</summary>
		static void WriteBlock(byte[] data)
		{
			byte block = data.Length > 0 ? data[0] : (byte)0;
			byte[] archive = new byte[Math.Max(0, data.Length - 1)];
			Array.Copy(data, data.Length - archive.Length, archive, 0, archive.Length);

			if (!Readable(archive))
			{
				Send(ResourceWriteBlock, Total(block, -1));
				return;
			}

			short total = (short)((archive.Length + Sector - 1) / Sector);
			Send(ResourceEraseBlock, Total(block, total));
			Steps(total);
			Send(ResourceWriteBlock, Total(block, total));
			Steps(total);
			File.WriteAllBytes(StoredFile(block), archive);
		}

		/// <summary>The "GZIP" signature, then a table of (offset, size, length) entries that lie inside</summary>
		static bool Readable(byte[] archive)
		{
			if (archive.Length < 16 || Encoding.ASCII.GetString(archive, 0, 4) != "GZIP")
				return false;
			int table = BitConverter.ToInt32(archive, 8);
			if (table < 12 || table > archive.Length - 4)
				return false;
			int count = BitConverter.ToInt32(archive, table);
			if (count < 0 || count > (archive.Length - table - 4) / 12)
				return false;
			for (int i = 0; i < count; i++)
			{
				int offset = BitConverter.ToInt32(archive, table + 4 + 12 * i);
				int length = BitConverter.ToInt32(archive, table + 12 + 12 * i);
				if (offset < 12 || length < 0 || (long)offset + 16 + length > table)
					return false;
			}
			return true;
		}

		static byte[] Total(byte block, short total)
		{
			byte[] data = new byte[3];
			data[0] = block;
			BitConverter.GetBytes(total).CopyTo(data, 1);
			return data;
		}

		/// <summary>Progress frames carry ProgressData: Int16 Current</summary>
		static void Steps(short total)
		{
			for (short current = 1; current <= total; current++)
			{
				Thread.Sleep(20);
				Send(Progress, BitConverter.GetBytes(current));
			}
		}
	}
}
