using System;
using System.Runtime.InteropServices;
using System.IO;
using TwinCAT.Ads;


namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for TriggerNotificationSample.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class TriggerNotificationSample
	{
		/// <summary>
		/// The handle of the trigger.
		/// </summary>
		public UInt32 singleTriggerHandle;
		/// <summary>
		/// The timestamp for the trigger.
		/// </summary>
		public Int64  timeStamp;

		/// <summary>
		/// The length of the buffer to represent a TriggerNotificationSample.
		/// </summary>
		public const int BufferLength = 4+8 /*bytes*/;

		/// <summary>
		/// Constructor used for serialization purposes.
		/// </summary>
		/// <param name="singleTriggerHandle">Handle of this single trigger</param>
		/// <param name="timestamp">The timestamp of the event.</param>
		public TriggerNotificationSample(UInt32 singleTriggerHandle, Int64 timestamp)
		{
			// The serialized layout is a 4-byte handle followed by an 8-byte timestamp, 12 bytes
			// in all.
			this.singleTriggerHandle = singleTriggerHandle;
			this.timeStamp = timestamp;
		}

		/// <summary>
		/// Creates a TriggerNotificationSample from a given stream.
		/// </summary>
		/// <param name="stream">Stream from which the notification is generated.</param>
		public TriggerNotificationSample(AdsStream stream)
		{
			// Reading advances the shared stream, so consecutive samples can be read one after
			// another from one stream.
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			this.singleTriggerHandle = reader.ReadUInt32();
			this.timeStamp = reader.ReadInt64();
		}

		/// <summary>
		/// Constructs a TriggerNotificationSample instance from a buffer.
		/// </summary>
		/// <param name="buffer">Buffer to create an Instance.</param>
		public TriggerNotificationSample(byte[] buffer)
			: this(new AdsStream(buffer))
		{ }

		/// <summary>
		/// Converts the instance to an ADS buffer.
		/// </summary>
		/// <returns>Returns a byte[] that can be used as ADS Buffer.</returns>
		public byte[] ToAdsBuffer()
		{
			using (AdsStream stream = this.ToAdsStream())
				return stream.GetBuffer();
		}
	
		/// <summary>
		/// Converts the instance to an ADS stream.
		/// </summary>
		/// <returns>Returns an AdsStream.</returns>
		public AdsStream ToAdsStream()
		{
			// The stream is exactly 12 bytes, which is BufferLength.
			AdsStream stream = new AdsStream(TriggerNotificationSample.BufferLength);

			this.WriteToStream(stream);
			return stream;
		}

		/// <summary>
		/// Writes the TriggerNotification sample to an arbitrary stream.
		/// </summary>
		/// <param name="stream">AdsStream to write to.</param>
		internal void WriteToStream(AdsStream stream)
		{
			// The writer is not closed, so callers can keep writing further samples to the same
			// stream.
			AdsBinaryWriter writer =  new AdsBinaryWriter(stream);
			
			writer.Write(this.singleTriggerHandle);
			writer.Write(this.timeStamp);
		}
	}


	/// <summary>
	/// The TriggerNotificationHeader is the main datastructure sent
	/// from the target PLC to the Scope Server.
	/// </summary>
	public class TriggerNotificationHeader
	{
		/// <summary>
		/// The handle of the trigger group.
		/// </summary>
		public UInt32 triggerGroupHandle;
		/// <summary>
		/// The number of samples referenced in this trigger.
		/// </summary>
		public Int32  sampleCount;
		/// <summary>
		/// The array of TriggerNotificationSamples.
		/// </summary>
		/// <remarks>Notifysamples seemed not be be usable due to private array that is 
		/// not possible to marshal.</remarks>
		public TriggerNotificationSample [] triggerSamples;

		/// <summary>
		/// Construct TriggerNotification header for serialization
		/// </summary>
		/// <param name="triggerGroupHandle">Handle of the trigger group.</param>
		/// <param name="triggerSamples">Array of trigger samples.</param>
		public TriggerNotificationHeader(UInt32 triggerGroupHandle, TriggerNotificationSample [] triggerSamples)
		{
			this.triggerGroupHandle = triggerGroupHandle;
			// sampleCount is taken from the array here, and serialization relies on the two
			// matching.
			this.sampleCount = triggerSamples.Length;
			this.triggerSamples = triggerSamples;
		}

		/// <summary>
		/// Constructor for deserialization of the class from an AdsStream.
		/// </summary>
		/// <param name="stream">The stream to deserialize from.</param>
		public TriggerNotificationHeader(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			this.triggerGroupHandle = reader.ReadUInt32();
			this.sampleCount        = reader.ReadInt32();
			// The count read here sizes the array. Each sample then reads 12 bytes from the same
			// stream position.
			this.triggerSamples     = new TriggerNotificationSample[this.sampleCount];
			
			for(int i = 0; i < this.sampleCount; i++)
			{
				this.triggerSamples[i] = new TriggerNotificationSample(stream);
			}
		}

		/// <summary>
		/// Constructor for deserialization of the class from a buffer.
		/// </summary>
		/// <param name="buffer">The buffer containing the serialized
		/// TriggerNotification header.</param>
		public TriggerNotificationHeader(byte[] buffer)
			: this(new AdsStream(buffer))
		{ }
		
		/// <summary>
		/// Converts the TriggerNotificationHeader to an ADS buffer.
		/// </summary>
		/// <returns>Buffer containing the header information.</returns>
		public byte[] ToAdsBuffer()
		{
			using(AdsStream stream = this.ToAdsStream())
				return stream.GetBuffer();
		}

		/// <summary>
		/// Converts the TriggerNotificationHeader to an ADS buffer.
		/// </summary>
		/// <returns>Stream containing the header information.</returns>
		public AdsStream ToAdsStream()
		{
			// The stream is sized exactly by GetBufferSize, so sampleCount must match the array
			// length.
			AdsStream stream = new AdsStream(this.GetBufferSize());
			AdsBinaryWriter writer = new AdsBinaryWriter(stream);
		
			writer.Write(this.triggerGroupHandle);
			writer.Write(this.sampleCount);
			
			for(int i = 0; i < this.sampleCount; i++)
				this.triggerSamples[i].WriteToStream(stream);
			
			return stream;
		}

		/// <summary>
		/// Retruns the buffer size of the TriggerNotificationHeader
		/// when serialized.
		/// </summary>
		/// <returns>Size of the serialized header.</returns>
		public int GetBufferSize()
		{
			// 4 bytes for the group handle and 4 for the count, then 12 per sample. For example, 2
			// samples take 8 + 24 = 32 bytes.
			return 4 + 4 + this.sampleCount * TriggerNotificationSample.BufferLength;
		}

		/// <summary>
		/// Return the buffer size for the given number of trigger
		/// samples.
		/// </summary>
		/// <param name="samplesize">The number of samples in the instance</param>
		/// <returns>The size of the serialized buffer.</returns>
		public static int GetBufferSize(int samplesize)
		{
			return 4 + 4 + samplesize * TriggerNotificationSample.BufferLength;
		}
	}
}
