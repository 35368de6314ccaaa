using System;
using System.IO;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for DataConfigFileHeader.
	/// </summary>
	public struct DataConfigFileHeader
	{
		long                   configStart;
		long                   configSize;
		int                    channels;
		ChannelConfigInfo[]    channelInfos;
	
		/// <summary>
		/// Retruns or sets the start of the configuration section within
		/// the file.
		/// </summary>
		public Int64 ConfigStart
		{
			get
			{
				return this.configStart;
			}
			set
			{
				this.configStart = value;
			}
		}

		/// <summary>
		/// Returns or sets the size of the complete configuration information.
		/// </summary>
		public Int64 ConfigSize
		{
			get
			{
				return this.configSize;
			}
			set
			{
				this.configSize = value;
			}
		}

		/// <summary>
		/// The total number of Channels stored in this file.
		/// </summary>
		public Int32 Channels
		{
			get
			{
				return this.channels;
			}
		} 

		/// <summary>
		///  Returns a list of ChannelConfigInfos which hold the offset of
		/// a channel info within and the size of the info.
		/// </summary>
		public ChannelConfigInfo[] ChannelInfos
		{
			get
			{
				return this.channelInfos;
			}
		}

		/// <summary>
		/// The size of the buffer that will be needed by the serialization function.
		/// </summary>
		public Int32 BufferSize
		{
			get
			{
				// The sizes are 8 for configStart, 8 for configSize and 4 for the count, plus 20
				// per channel. For example, 3 channels take 20 + 60 = 80 bytes.
				return 8+8+4+this.channels*ChannelConfigInfo.BufferSize;
			}
		}

		/// <summary>
		/// The constructor of the DataConfigFileHeader will generate a header for
		/// a new file and initialize the number of supported channels.
		/// </summary>
		/// <param name="channels">The number of channels to be stored into the configuration file.</param>
		public DataConfigFileHeader(Int32 channels)
		{
			this.channels     = channels;
			// A new header has every channel entry zeroed. Offsets, sizes and handles are 0 until
			// they are set.
			this.channelInfos = new ChannelConfigInfo[channels];

			this.channelInfos.Initialize();

			this.configSize = 0;
			this.configStart = 0;
		}

		/// <summary>
		/// Either creates the header from a given buffer.
		/// </summary>
		/// <param name="reader">The reader containing the header data.</param>
		public DataConfigFileHeader(BinaryReader reader)
		{
			this.configStart = reader.ReadInt64();
			this.configSize  = reader.ReadInt64();
			// The channel count read here sizes the array. A negative count throws when the array
			// is created.
			this.channels    = reader.ReadInt32();

			this.channelInfos = new ChannelConfigInfo[this.channels];
			
			// The entries are read back to back right after the count, in the same order ToStream
			// writes them.
			for (int channel = 0; channel < this.channels; channel++)
			{
				this.channelInfos[channel] = new ChannelConfigInfo(reader);
			}
		}

		/// <summary>
		/// Either creates the header from a given buffer.
		/// </summary>
		/// <param name="readStream">The stream containing the header data.</param>
		public DataConfigFileHeader(Stream readStream)
			: this(new BinaryReader(readStream))
		{ }

		/// <summary>
		/// Serializes the current data into the given writer.
		/// </summary>
		/// <param name="writer">The BinaryWriter to be written to.</param>
		public void ToStream(BinaryWriter writer)
		{
			writer.Write(this.configStart);
			writer.Write(this.configSize);
			writer.Write(this.channels);
			
			// The loop runs over channels, not channelInfos.Length, so the array must hold at
			// least that many entries.
			for (int channel = 0; channel < this.channels; channel++)
			{
				channelInfos[channel].ToStream(writer);
			}
		}

		/// <summary>
		/// Serializes the current data into the given stream.
		/// </summary>
		/// <param name="writeStream">The stream to be written to.</param>
		public void ToStream(Stream writeStream)
		{
			this.ToStream(new BinaryWriter(writeStream));
		}

		/// <summary>
		/// Creates a buffer that can be written to a file using ADS.
		/// </summary>
		/// <returns>The buffer that has been created.</returns>
		public byte [] ToBuffer()
		{
			// The buffer is sized from BufferSize, which depends on the current channel count.
			byte[]    buffer = new byte[BufferSize];
			AdsStream stream = new AdsStream(buffer);

			this.ToStream(stream);
			return buffer;
		}

		/// <summary>
		/// An information structure that holds the offset and size of the configuration
		/// information of a single channel within the file.
		/// </summary>
		public struct ChannelConfigInfo
		{
			Int64 channelStart;
			long  channelSize;
			int   handle;
			
			/// <summary>
			/// Returns or sets the offset of the channel configuration information from
			/// the beginning of the file.
			/// </summary>
			public Int64 ChannelStart
			{
				get
				{
					return this.channelStart;
				}
				set
				{
					this.channelStart = value;
				}
			}

			/// <summary>
			/// Returns or sets the size of the channel configuration information.
			/// </summary>
			public Int64 ChannelSize
			{
				get
				{
					return this.channelSize;
				}
				set
				{
					this.channelSize = value;
				}
			}

			/// <summary>
			/// Returns or sets the handle of the configured channel
			/// </summary>
			public Int32 Handle
			{
				get
				{
					return this.handle;
				}
				set
				{
					this.handle = value;
				}
			}

			/// <summary>
			/// The size needed to serialize the channel info.
			/// </summary>
			public static int BufferSize
			{
				get
				{
					// The sizes are 8 for the start, 8 for the size and 4 for the handle.
					return 8+8+4;
				}
			}

			/// <summary>
			/// The sonentional constructor.
			/// </summary>
			/// <param name="channelStart">The starting offset of the channel information in the file</param>
			/// <param name="channelSize">The size in bytes of the channel information in the file.</param>
			/// <param name="handle">The handle of the channel which wrote the information.</param>
			public ChannelConfigInfo(Int64 channelStart, Int64 channelSize, Int32 handle)
			{
				this.channelStart = channelStart;
				this.channelSize  = channelSize;
				this.handle       = handle;
			}

			/// <summary>
			/// Constructs the channel info object from a given BinaryReader.
			/// MUST BE created form a buffer with exactly the size of the serialized channel info.
			/// </summary>
			/// <param name="reader">The BinaryReader to be read from.</param>
			public ChannelConfigInfo(BinaryReader reader)
			{
				// The field order must match ToStream(BinaryWriter): start, size, handle.
				this.channelStart = reader.ReadInt64();
				this.channelSize  = reader.ReadInt64();
				this.handle       = reader.ReadInt32();
			}

			/// <summary>
			/// Constructs the channel info object from a given BinaryReader.
			/// </summary>
			/// <param name="readStream">The stream to be read from.</param>
			public ChannelConfigInfo(Stream readStream)
				: this(new BinaryReader(readStream))
			{ }

			/// <summary>
			/// Serializes the channel info into the given BinaryWriter instance.
			/// </summary>
			/// <param name="writeStream">The writable stream to serilaize to.</param>
			public void ToStream(Stream writeStream)
			{
				BinaryWriter writer = new BinaryWriter(writeStream);
				this.ToStream(writer);
			}

			/// <summary>
			/// Serializes the channel info into the given BinarWriter instance.
			/// </summary>
			/// <param name="writer">The BinaryWriter instance to serialize to.</param>
			public void ToStream(BinaryWriter writer)
			{
				writer.Write(this.channelStart);
				writer.Write(this.channelSize);
				writer.Write(this.handle);
			}
		}
	}
}
