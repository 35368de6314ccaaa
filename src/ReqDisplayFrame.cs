/*
 * Builds and parses a fixed 64-byte display-frame request. Both directions use the same order:
 * start time, end time, send-frame times, read buffer size and server handle. ToAdsBuffer
 * serializes through ToAdsStream, which sizes its buffer from GetBufferSize.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System.IO;
	using TwinCAT.Ads;
	public class ReqDisplayFrame 
	{
		public long StartTime;
		public long EndTime;
		public SendFrameTimes SendFrameTimes;
		public long ReadBufferSize;
		public int ServerHandle;
		/// <summary>
		/// The four scalar fields take 8 + 8 + 8 + 4 = 28 bytes, which leaves 36 bytes for
		/// SendFrameTimes.
		/// </summary>
		public const int Buffersize = 64;
		public ReqDisplayFrame(long StartTime, long EndTime, SendFrameTimes SendFrameTimes, long ReadBufferSize, int ServerHandle) 
		{
			this.StartTime = StartTime;
			this.EndTime = EndTime;
			this.SendFrameTimes = SendFrameTimes;
			this.ReadBufferSize = ReadBufferSize;
			this.ServerHandle = ServerHandle;
		}
		
		public ReqDisplayFrame(byte[] buffer) 
		{
			BinaryReader adsReader = new BinaryReader( new AdsStream( buffer));
			this.StartTime = adsReader.ReadInt64();
			this.EndTime = adsReader.ReadInt64();
			this.SendFrameTimes = new SendFrameTimes(adsReader);
			this.ReadBufferSize = adsReader.ReadInt64();
			this.ServerHandle = adsReader.ReadInt32();
			// The fields must be read in the same order ToAdsStream writes them, or every later
			// field is shifted.
			adsReader.Close();
		}

		public byte[] ToAdsBuffer()
		{
			using (AdsStream stream = ToAdsStream())
			{
				// GetBuffer returns the whole 64-byte backing array, unwritten trailing bytes
				// included.
				return stream.GetBuffer();
			}
		}
		
		public AdsStream ToAdsStream() 
		{
			AdsStream stream = new AdsStream( new byte[GetBufferSize()]);
			BinaryWriter adsWriter = new BinaryWriter( stream);
			adsWriter.Write(StartTime);
			adsWriter.Write(EndTime);
			this.SendFrameTimes.Write(adsWriter);
			adsWriter.Write(ReadBufferSize);
			adsWriter.Write(ServerHandle);
			// The stream comes back positioned just past ServerHandle, so a caller must rewind it
			// before reading from it.
			return stream;
		}

		public int GetBufferSize() 
		{
			return Buffersize;
		}
	}
}
