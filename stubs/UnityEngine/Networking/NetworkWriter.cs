// Stand-in for UnityEngine.Networking.NetworkWriter and NetworkReader (Unity is not here): values written
// as little-endian bytes and read back in the same order. Strings and byte arrays carry an Int32 length
// first (-1 for a null string).
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace UnityEngine.Networking {
	public class NetworkWriter {
		private readonly MemoryStream stream = new MemoryStream();

		public void Write(byte value) {
			stream.WriteByte(value);
		}

		public void Write(bool value) {
			stream.WriteByte(value ? (byte)1 : (byte)0);
		}

		public void Write(ushort value) {
			Span<byte> b = stackalloc byte[2];
			BinaryPrimitives.WriteUInt16LittleEndian(b, value);
			stream.Write(b);
		}

		public void Write(int value) {
			Span<byte> b = stackalloc byte[4];
			BinaryPrimitives.WriteInt32LittleEndian(b, value);
			stream.Write(b);
		}

		public void Write(ulong value) {
			Span<byte> b = stackalloc byte[8];
			BinaryPrimitives.WriteUInt64LittleEndian(b, value);
			stream.Write(b);
		}

		public void Write(float value) {
			Span<byte> b = stackalloc byte[4];
			BinaryPrimitives.WriteSingleLittleEndian(b, value);
			stream.Write(b);
		}

		public void Write(string value) {
			if (value == null) {
				Write(-1);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(value);
			Write(bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>Writes count, then the first count bytes of buffer.</summary>
		public void WriteBytesAndSize(byte[] buffer, int count) {
			Write(count);
			stream.Write(buffer, 0, count);
		}

		/// <summary>The bytes written so far.</summary>
		public byte[] ToArray() {
			return stream.ToArray();
		}
	}

	public class NetworkReader {
		private readonly byte[] buffer;
		private int pos;

		public NetworkReader(byte[] buffer) {
			this.buffer = buffer;
		}

		/// <summary>Where the next read starts, in bytes from the beginning.</summary>
		public uint Position {
			get { return (uint)pos; }
		}

		public int Length {
			get { return buffer.Length; }
		}

		public void SeekZero() {
			pos = 0;
		}

		private ReadOnlySpan<byte> Take(int count) {
			if (count < 0 || pos + count > buffer.Length) throw new IndexOutOfRangeException("NetworkReader: read of " + count + " bytes at " + pos + " past the end (" + buffer.Length + ")");
			ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(buffer, pos, count);
			pos += count;
			return span;
		}

		public byte ReadByte() {
			return Take(1)[0];
		}

		public bool ReadBoolean() {
			return Take(1)[0] != 0;
		}

		public ushort ReadUInt16() {
			return BinaryPrimitives.ReadUInt16LittleEndian(Take(2));
		}

		public int ReadInt32() {
			return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
		}

		public ulong ReadUInt64() {
			return BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
		}

		public float ReadSingle() {
			return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
		}

		public string ReadString() {
			int length = ReadInt32();
			if (length < 0) return null;
			return Encoding.UTF8.GetString(Take(length));
		}

		public byte[] ReadBytesAndSize() {
			int count = ReadInt32();
			return Take(count).ToArray();
		}
	}
}
