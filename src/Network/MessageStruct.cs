using System.Buffers.Binary;

namespace Network
{
	/// <summary>
	/// One message's payload, read in the order the sender wrote it.
	/// </summary>
	public class MessageStruct
	{
		private byte[] data;
		private int position;

		public MessageStruct(byte[] data)
		{
			this.data = data;
		}

		// Reads the next 4 bytes as a little-endian int
		public int getInt()
		{
			int value = BinaryPrimitives.ReadInt32LittleEndian(new System.ReadOnlySpan<byte>(data, position, 4));
			position += 4;
			return value;
		}

		// Reads the next 4 bytes as a little-endian float
		public float getFloat()
		{
			float value = BinaryPrimitives.ReadSingleLittleEndian(new System.ReadOnlySpan<byte>(data, position, 4));
			position += 4;
			return value;
		}

		public int getBytesLeft()
		{
			return data.Length - position;
		}
	}
}
