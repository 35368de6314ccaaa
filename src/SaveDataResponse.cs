using System;
using System.IO;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for SaveDataResponse.
	/// </summary>
	public struct SaveDataResponse
	{
		int               frameCount;
		int               frame;
		int               channelHandle;
		byte[]            data;
		int               dataSize;

		#region Properties
		/// <summary>
		/// The number of frames the client must read to get the complete 
		/// file list:
		/// <code>
		/// while (frame != frameCount)
		/// </code>
		/// </summary>
		public Int32 FrameCount
		{
			get
			{
				return this.frameCount;
			}
		}

		/// <summary>
		/// The current frame being transfered: starting with 0 to 
		/// FrameCount - 1.
		/// </summary>
		public Int32 Frame
		{
			get
			{
				return this.frame;
			}
		}
		
		/// <summary>
		/// Returns the actual handle of the channel
		/// </summary>
		public Int32 ChannelHandle
		{
			get
			{
				return this.channelHandle;
			}
		}

		/// <summary>
		/// The raw data of this respone without the header.
		/// </summary>
		public byte[] Data
		{
			get
			{
				return this.data;
			}
		}

		/// <summary>
		/// Returns the buffer size of the whole frame including the header.
		/// </summary>
		public Int32 BufferSize
		{
			get
			{
				// The 16 bytes are the four Int32 header fields: handle, frame count, frame and
				// data length.
				return this.data.Length + 16;
			}
		}

		/// <summary>
		/// Retruns the actual size of the data without the header information.
		/// </summary>
		public Int32 DataSize
		{
			get
			{
				return this.dataSize; 
			}
		}

		/// <summary>
		/// The max size of a data chunk.
		/// </summary>
		public static int MaxDataSize
		{
			get
			{
				return 1024*1024;
			}
		}

		/// <summary>
		/// Maxsize of a whole block including headers and divergencies.
		/// </summary>
		public static int MaxBlockSize
		{
			get
			{
				// The 32 bytes are a margin over the payload, covering the 16-byte header with
				// room to spare.
				return SaveDataResponse.MaxDataSize + 32;
			}
		}
		#endregion Properties

		#region Constructors
		/// <summary>
		/// Constructor of the response structure.
		/// </summary>
		/// <param name="hCahnnel">The corrensponding channel handle.</param>
		/// <param name="frameCount">Total number of frames</param>
		/// <param name="frame">Current frame of all frames</param>
		/// <param name="data">The data of this frame.</param>
		public SaveDataResponse(Int32 hCahnnel, Int32 frameCount, Int32 frame, byte[] data)
		{
			this.channelHandle = hCahnnel;
			this.frameCount    = frameCount;
			this.frame         = frame;
			// data must not be null, because its Length is read here.
			this.dataSize      = data.Length;
			this.data          = data;
		}

		/// <summary>
		/// Reads from a stream.
		/// </summary>
		/// <param name="readStream">The stream to read from the writer</param>
		public SaveDataResponse(Stream readStream)
			: this(new BinaryReader(readStream))
		{ }

		/// <summary>
		/// Reads the packet from the binary reader instance.
		/// </summary>
		/// <param name="reader">The BinaryReader to use for reading the packet.</param>
		public SaveDataResponse(BinaryReader reader)
		{
			this.channelHandle = reader.ReadInt32();
			this.frameCount    = reader.ReadInt32();
			this.frame         = reader.ReadInt32();
			// The length prefix decides how many bytes follow. ReadBytes returns fewer bytes if
			// the stream ends early, so dataSize can exceed data.Length.
			this.dataSize      = reader.ReadInt32();
			this.data          = reader.ReadBytes(this.dataSize);
		}
		/// <summary>
		/// Writes this respone to a writable stream.
		/// </summary>
		/// <param name="writeStream">The stream to write to.</param>
		public void ToStream(Stream writeStream)
		{
			this.ToStream(new BinaryWriter(writeStream));
		}

		/// <summary>
		/// Writes the packet to the binary writer instance.
		/// </summary>
		/// <param name="writer">The BinaryWriter to use to write the packet.</param>
		public void ToStream(BinaryWriter writer)
		{
			writer.Write(this.channelHandle);
			writer.Write(this.frameCount);
			writer.Write(this.frame);
			// data.Length is written instead of dataSize, so the prefix always matches the bytes
			// that follow.
			writer.Write(this.data.Length);
			writer.Write(this.data);
		}

		/// <summary>
		/// Converts the frame into a byte array.
		/// </summary>
		/// <returns>The byte array serialized.</returns>
		public byte[] ToBuffer()
		{
			// The buffer is sized to exactly data.Length + 16, which matches what ToStream writes.
			byte[]    buffer = new byte[this.BufferSize];
			AdsStream stream = new AdsStream(buffer);

			this.ToStream(stream);
			return buffer;
		}
		#endregion
	}
}
