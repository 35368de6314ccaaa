/*
 * Converts a send-group handle and its server status times to and from a fixed 28-byte ADS buffer.
 * The handle comes first as a 4-byte integer, and the status times follow in their own format.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System.IO;
	using TwinCAT.Ads;
	public class DisplayInfoSet 
	{
		public int Handle;
		public ServerStatusTimes ServerStatusTimes;
		/// <summary>
		/// The 4-byte handle leaves 24 bytes for whatever ServerStatusTimes.Write emits into the
		/// same buffer.
		/// </summary>
		public static int Size = 28;

		public DisplayInfoSet(int sendGroupHandle, ServerStatusTimes ServerStatusTimes) 
		{
			this.Handle = sendGroupHandle;
			this.ServerStatusTimes = ServerStatusTimes;
		}

		public DisplayInfoSet(AdsStream stream) 
		{
			BinaryReader adsReader = new BinaryReader(stream);
			this.Handle = adsReader.ReadInt32();
			this.ServerStatusTimes = new ServerStatusTimes(adsReader);
		}
		
		public byte[] ToAdsBuffer() 
		{
			byte[] buffer = new byte[Size];
			using ( BinaryWriter adsWriter = new BinaryWriter(new AdsStream(buffer)) ) 
			{
				adsWriter.Write(this.Handle);
				this.ServerStatusTimes.Write(adsWriter);
				return buffer;
			}
		}
	}
}
