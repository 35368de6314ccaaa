using System;
using System.IO;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for SaveDataRequest.
	/// </summary>
	public struct SaveDataRequest
	{
		int channelHandle;
		int frame;

		/// <summary>
		/// The corrensponding hanlde to the channel which was validated by the
		/// validate got
		/// </summary>
		public Int32 ChannelHandle
		{
			get
			{
				return this.channelHandle;
			}
		}

		/// <summary>
		/// The current Frame starting at 0 to FrameCount - 1
		/// </summary>
		public Int32 Frame
		{
			get
			{
				return this.frame;
			}
		}

		/// <summary>
		/// Returns the size the write stream will take.
		/// </summary>
		public static int BufferSize
		{
			get
			{
				// The request is two Int32 fields, the channel handle and the frame, which makes 8
				// bytes.
				return 8;
			}
		}

		/// <summary>
		/// Creates save data request
		/// </summary>
		/// <param name="hChannel">The handle of the corresponding channle which wants
		/// to save its data</param>
		/// <param name="frame">The frame the client wants</param>
		public SaveDataRequest(Int32 hChannel, Int32 frame)
		{
			this.channelHandle = hChannel;
			this.frame         = frame;
		}

		/// <summary>
		/// Constructor taking a stream
		/// </summary>
		/// <param name="readStream">stream to read from.</param>
		public SaveDataRequest(Stream readStream)
			: this(new BinaryReader(readStream))
		{ }

		/// <summary>
		/// Constructor taking a binary reader.
		/// </summary>
		/// <param name="reader">The reader to read from.</param>
		public SaveDataRequest(BinaryReader reader)
		{
			// The read order must match ToStream: the handle first, then the frame.
			this.channelHandle = reader.ReadInt32();
			this.frame         = reader.ReadInt32();
		}

		/// <summary>
		/// Serializes the order to a sereal writable stream.
		/// </summary>
		/// <param name="writeStream">The stream to write to.</param>
		public void ToStream(Stream writeStream)
		{
			// The BinaryWriter is not disposed, so the caller's stream stays open.
			this.ToStream(new BinaryWriter(writeStream));
		}

		/// <summary>
		/// Writes the request onto the binary writer.
		/// </summary>
		/// <param name="writer">The BinaryWriter to use for writing the packet.</param>
		public void ToStream(BinaryWriter writer)
		{
			writer.Write(this.channelHandle);
			writer.Write(this.frame);
		}
	}
}
