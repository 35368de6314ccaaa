using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for ClientLiveCycleData.
	/// </summary>
	public class ClientLiveCycleData
	{
		/// <summary>
		/// 12 bytes hold an Int64 check time followed by an Int32 count.
		/// </summary>
		public const int BufferSize = 12;
		private long checkTime;
		/// <summary>
		/// The time in 10ms units the server task is checking for missing
		/// live cycles. 
		/// </summary>
		/// <remarks>
		/// If the client does not yet do its live cycle this interval needs to be 0 
		/// to disable the check requests.
		/// </remarks>
		public long CheckTime
		{
			get { return this.checkTime; }
		}
		
		private int maxMissingCycles;
		/// <summary>
		/// Maximum number of missed live cycles until the server does not recognize
		/// the client anymore.
		/// </summary>
		public int MaxMissingCycles
		{
			get { return this.maxMissingCycles; }
		}

		/// <summary>
		/// Creates the structure from the given values.
		/// </summary>
		/// <param name="checkTime">Checktime in 10ms units.</param>
		/// <param name="maxMissing">Max missing cycles.</param>
		public ClientLiveCycleData(long checkTime, int maxMissing)
		{
			this.checkTime = checkTime;
			this.maxMissingCycles = maxMissing;
		}

		/// <summary>
		/// This constructor creates a client live cycle record from the
		/// given AdsStream.
		/// </summary>
		/// <param name="stream">The stream to be read from.</param>
		public ClientLiveCycleData(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			// The Int64 check time is read before the Int32 count, which is the order ToAdsStream
			// writes them.
			this.checkTime        = reader.ReadInt64();
			this.maxMissingCycles = reader.ReadInt32();
		}

		/// <summary>
		/// The constructor takes the given buffer to create the instance
		/// from.
		/// </summary>
		/// <param name="buffer">The buffer to create the instance from.</param>
		public ClientLiveCycleData(byte[] buffer)
			: this(new AdsStream(buffer))
		{ }

		/// <summary>
		/// Writes the complete structure into an ADS stream and returns the
		/// stream.
		/// </summary>
		/// <returns>The write stream containing the data.</returns>
		public byte[] ToAdsBuffer()
		{
			// The stream is sized to exactly BufferSize, so the returned buffer has no padding.
			using (AdsStream stream = new AdsStream(ClientLiveCycleData.BufferSize))
			{
				this.ToAdsStream(stream);
				return stream.GetBuffer();
			}
		}

		/// <summary>
		/// Writes the current complete structure into an ADS stream.
		/// </summary>
		/// <param name="stream">The stream to write in.</param>
		public void ToAdsStream(AdsStream stream)
		{
			AdsBinaryWriter writer = new AdsBinaryWriter(stream);

			writer.Write(this.checkTime);
			writer.Write(this.maxMissingCycles);
		}

	}
}
