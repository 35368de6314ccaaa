using System;
using System.IO;
using TwinCAT.Ads;


namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// The single Trigger specific settings.
	/// </summary>
	public class BindSingleTriggerSettings
	{
		/// <summary>
		/// Length of a serialized instance.
		/// </summary>
		public static int BufferLength = 5 * 4 /* bytes */;
		
		/// <summary>
		/// Handle of the single trigger.
		/// </summary>
		public UInt32 singleTriggerHandle;
		/// <summary>
		/// Handle of the target channel (not implemented as of now).
		/// </summary>
		public Int32  serverChannelHandle;
		/// <summary>
		/// Trigger release option.
		/// </summary>
		public TriggerReleaseOptions releaseOption;
		/// <summary>
		/// Threshold (ignored if releaseOption is not Leaving_Level).
		/// </summary>
		public Double threshold;

		/// <summary>
		/// Constructor to be used for serialiation.
		/// </summary>
		/// <param name="singleTriggerHandle">Handle of the single trigger. Should be unique.</param>
		/// <param name="serverChannelHandle">Handle of the channel to trigger on.
		/// (Currently not implemented).</param>
		/// <param name="releaseOption">The TriggerReleaseOption to be used.</param>
		/// <param name="threshold">The threshold value if TriggerReleaseOption is Leaving_Level.</param>
		public BindSingleTriggerSettings(UInt32 singleTriggerHandle, Int32 serverChannelHandle,
			TriggerReleaseOptions releaseOption, double threshold)
		{
			this.singleTriggerHandle = singleTriggerHandle;
			this.serverChannelHandle = serverChannelHandle;
			this.releaseOption = releaseOption;
			this.threshold = threshold;
		}
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="stream">The stream to read from.</param>
		public BindSingleTriggerSettings(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			this.singleTriggerHandle = reader.ReadUInt32();
			this.serverChannelHandle = reader.ReadInt32();
			// The release option is stored as an Int32 on the wire and cast back to the enum
			// without a range check.
			this.releaseOption       = (TriggerReleaseOptions)reader.ReadInt32();
			// The threshold is always present in the buffer, even when the release option does not
			// use it.
			this.threshold           = reader.ReadDouble();
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="buffer">The buffer to read from.</param>
		public BindSingleTriggerSettings(byte[] buffer)
			: this(new AdsStream(buffer))
		{ }

		/// <summary>
		/// Serializes the instance into an ADS buffer.
		/// </summary>
		/// <returns>Returns the buffer.</returns>
		public byte[] ToAdsBuffer()
		{
			using (AdsStream stream = this.ToAdsStream())
				return stream.GetBuffer();
			
		}

		/// <summary>
		/// Serializes the instance into an ADS stream.
		/// </summary>
		/// <returns>Returns the stream.</returns>
		public AdsStream ToAdsStream()
		{
			// BufferLength is a mutable static. The stream size depends on its current value,
			// which starts at 5 * 4 = 20 bytes: 4 + 4 + 4 + 8.
			AdsStream stream = new AdsStream(BufferLength);

			this.WriteToStream(stream);
			return stream;
		}
	
		/// <summary>
		/// Writes the instance to a stream.
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		internal void WriteToStream(AdsStream stream)
		{
			AdsBinaryWriter writer =  new AdsBinaryWriter(stream);

			writer.Write(this.singleTriggerHandle);
			writer.Write(this.serverChannelHandle);
			// The enum is written as int, which fixes it at 4 bytes on the wire.
			writer.Write((int)this.releaseOption);
			writer.Write(this.threshold);
		}
	}

	/// <summary>
	/// Trigger group setting serializations.
	/// </summary>
	public class BindTriggerGroupSettings
	{
		/// <summary>
		/// handle of this trigger group binding.
		/// </summary>
		public UInt32 triggerGroupHandle;
		/// <summary>
		/// Number of containing single triggers.
		/// </summary>
		public Int32  singleTriggerCount;
		/// <summary>
		/// Array of single trigger settings.
		/// </summary>
		public BindSingleTriggerSettings [] singleSettings;

		/// <summary>
		/// Constructor used for serialization purposes.
		/// </summary>
		/// <param name="triggerGroupHandle">Target handle of the trigger group.</param>
		/// <param name="singleSettings">Array of single trigger settings.</param>
		public BindTriggerGroupSettings(UInt32 triggerGroupHandle, BindSingleTriggerSettings [] singleSettings)
		{
			this.triggerGroupHandle  = triggerGroupHandle;
			this.singleTriggerCount = singleSettings.Length;
			this.singleSettings = singleSettings;
		}
		
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="stream">The stream to read from.</param>
		public BindTriggerGroupSettings(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			this.triggerGroupHandle  = reader.ReadUInt32();
			this.singleTriggerCount  = reader.ReadInt32();
			// The count read here sizes the array. Each entry reads 20 bytes from the same stream
			// in turn.
			this.singleSettings      = new BindSingleTriggerSettings[this.singleTriggerCount];

			for(int i = 0; i < this.singleTriggerCount; i++)
			{
				this.singleSettings[i] = new BindSingleTriggerSettings(stream);
			}
			// Closing the reader closes the underlying stream as well, so the stream cannot be
			// read after this constructor.
			reader.Close();
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="buffer">The buffer to read from.</param>
		public BindTriggerGroupSettings(byte [] buffer)
			: this(new AdsStream(buffer))
		{ }

		/// <summary>
		/// Serializes the instance into an ADS buffer.
		/// </summary>
		/// <returns>Returns the buffer.</returns>
		public byte [] ToAdsBuffer()
		{
			using (AdsStream stream = this.ToAdsStream())
				return stream.GetBuffer();
		}

		/// <summary>
		/// Serializes the instance into an ADS stream.
		/// </summary>
		/// <returns>Returns the stream.</returns>
		public AdsStream ToAdsStream()
		{
			AdsStream stream = new AdsStream(GetBufferSize());

			this.WriteToStream(stream);
			return stream;
		}

		/// <summary>
		/// Writes the instance to a stream.
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		internal void WriteToStream(AdsStream stream)
		{
			AdsBinaryWriter writer =  new AdsBinaryWriter(stream);

			writer.Write(this.triggerGroupHandle);
			writer.Write(this.singleTriggerCount);

			// The loop goes by singleTriggerCount, which the serialization constructor set from
			// the array length.
			for(int i = 0; i < this.singleTriggerCount; i++)
				this.singleSettings[i].WriteToStream(stream);
		}

		/// <summary>
		/// Returns the buffer length for serialization purposes.
		/// </summary>
		/// <returns>Buffer length</returns>
		public int GetBufferSize()
		{
			// For example, 3 triggers take 8 + 3 * 20 = 68 bytes.
			return (4 + 4) + (this.singleTriggerCount * BindSingleTriggerSettings.BufferLength);
		}
	}
}
