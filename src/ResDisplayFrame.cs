/*
 * Serializes a display-frame response and parses it back. The response is a 48-byte header
 * (handle, server status times, frame start and end times, data length) followed by a
 * variable-length data block. The data length is written from the array itself and, on reading,
 * decides how many trailing bytes are taken.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System.IO;
	using TwinCAT.Ads;
	public class ResDisplayFrame 
	{
		public int Handle;
		public ServerStatusTimes ServerStatusTimes;
		public long FrameStartTime;
		public long FrameEndTime;
		public int DataLength;
		public byte[] DataBuffer;
		/// <summary>
		/// 4 handle + 24 status-time bytes (as in DisplayInfoSet's 28) + 8 + 8 + 4 length = 48.
		/// </summary>
		public static int HeaderLength = 48;

		public ResDisplayFrame(int sendGroupHandle, ServerStatusTimes ServerStatusTimes, long FrameStartTime, long FrameEndTime, byte[] data) 
		{
			this.Handle = sendGroupHandle;
			this.ServerStatusTimes = ServerStatusTimes;
			this.FrameStartTime = FrameStartTime;
			this.FrameEndTime = FrameEndTime;
			// The length is copied from the array, and the array itself is stored by reference.
			this.DataLength = data.Length;
			this.DataBuffer = data;
		}

		public ResDisplayFrame(AdsStream stream) 
		{
			BinaryReader adsReader = new BinaryReader(stream);
			this.Handle = adsReader.ReadInt32();
			this.ServerStatusTimes = new ServerStatusTimes(adsReader);
			this.FrameStartTime = adsReader.ReadInt64();
			this.FrameEndTime  = adsReader.ReadInt64();
			this.DataLength = adsReader.ReadInt32();
			// BinaryReader.ReadBytes returns fewer bytes than DataLength if the stream ends early,
			// so DataBuffer.Length can then be shorter than DataLength.
			this.DataBuffer = adsReader.ReadBytes(DataLength);
		}
		
		public ResDisplayFrame(byte[] buffer) : this( new AdsStream( buffer)) 
		{
		}

		public byte[] ToAdsBuffer()
		{
			using (AdsStream stream = ToAdsStream())
			{
				return stream.GetBuffer();
			}
		}

		public AdsStream ToAdsStream() 
		{
			AdsStream stream = new AdsStream( new byte[GetBufferSize()]);
			BinaryWriter adsWriter = new BinaryWriter(stream);
			adsWriter.Write(this.Handle);
			this.ServerStatusTimes.Write(adsWriter);
			adsWriter.Write(this.FrameStartTime);
			adsWriter.Write(this.FrameEndTime);
			adsWriter.Write(this.DataLength);
			// The raw bytes follow their length prefix, so the layout matches the reading
			// constructor.
			adsWriter.Write(this.DataBuffer);
			return stream;
		}

		public int GetBufferSize() 
		{
			// For example, 100 data bytes give 100 + 48 = 148.
			return DataBuffer.Length+HeaderLength;
		}
	}
}
