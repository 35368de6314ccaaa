using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for ReconnectClientData.
	/// </summary>
	public class ReconnectClientData
	{
		public const int BufferSize = 8;
		private int oldPort;
		/// <summary>
		/// The old ads port at which the client is actually registered.
		/// </summary>
		public int OldPort
		{
			get { return this.oldPort; }
		}

		private int newPort;
		/// <summary>
		/// The new port which the caller does want to use.
		/// </summary>
		public int NewPort
		{
			get { return this.newPort; }
		}

		/// <summary>
		/// The contructor is just taking the two port numbers and referencing them.
		/// </summary>
		/// <param name="oldPort">Current used port.</param>
		/// <param name="newPort">New port used by the client.</param>
		public ReconnectClientData(int oldPort, int newPort)
		{
			this.oldPort = oldPort;
			this.newPort = newPort;
		}
		
		/// <summary>
		/// This constructor creates a client reconnect record from the
		/// given AdsStream.
		/// </summary>
		/// <param name="stream">The stream to be read from.</param>
		public ReconnectClientData(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			this.oldPort = reader.ReadInt32();
			this.newPort = reader.ReadInt32();
		}

		/// <summary>
		/// The constructor takes the given buffer to create the instance
		/// from.
		/// </summary>
		/// <param name="buffer">The buffer to create the instance from.</param>
		public ReconnectClientData(byte[] buffer)
			: this(new AdsStream(buffer))
		{ }

		/// <summary>
		/// Writes the complete structure into an ADS stream and returns the
		/// stream.
		/// </summary>
		/// <returns>The write stream containing the data.</returns>
		public byte[] ToAdsBuffer()
		{
			// 8 bytes hold two Int32 ports, old and new, in this order.
			using (AdsStream stream = new AdsStream(ReconnectClientData.BufferSize))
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

			// The old port is written first, matching the order in which the stream constructor
			// reads it.
			writer.Write(this.oldPort);
			writer.Write(this.newPort);
		}

	}
}
