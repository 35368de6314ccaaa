using System;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for AdditionalRecordOutput.
	/// </summary>
	public class AdditionalRecordOutput
	{
		public const int BufferSize = 28;
		/// <summary>
		/// This counter is shared by all instances and is not synchronized. Each new local record
		/// takes the next value, starting at 1.
		/// </summary>
		private static uint HandleCount = 0;

		private uint handle;
		/// <summary>
		/// The handle of the current record call
		/// </summary>
		public uint Handle
		{
			get { return this.handle; }
		}
		/// <summary>
		/// The start/trigger time
		/// </summary>
		public Int64 StartTime;
		/// <summary>
		/// The record length in ms.
		/// </summary>
		public Int64 RecordLength;
		/// <summary>
		/// The stop/trigger time
		/// </summary>
		public Int64 StopTime;

		/// <summary>
		/// If this flag is set the recording platform should stop the record and deliver
		/// the already recorded data.
		/// </summary>
		public bool StopRecording = false;

		/// <summary>
		/// The constructor of the Additional Output.
		/// </summary>
		/// <param name="startTime">The starting/triggering time for this record.</param>
		/// <param name="recordLength">The lenght of the recording im ms.</param>
		/// <param name="stopTime">The stopping/triggering time for this record.</param>
		public AdditionalRecordOutput(Int64 startTime, Int64 recordLength, Int64 stopTime)
		{
			// The pre-increment means the first handle is 1, so 0 is never given out by this
			// constructor.
			handle = ++HandleCount;
			this.StartTime = startTime;
			this.RecordLength = recordLength;
			this.StopTime = stopTime;
		}

		/// <summary>
		/// Takes the ads stream and reads the data from the stream.
		/// </summary>
		/// <param name="stream">The stream to be read from.</param>
		public AdditionalRecordOutput(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			// A deserialized record keeps the sender's handle and does not touch HandleCount.
			handle = reader.ReadUInt32();
			this.StartTime    = reader.ReadInt64();
			this.RecordLength = reader.ReadInt64();
			this.StopTime     = reader.ReadInt64();
		}

		/// <summary>
		/// The constructor takes the given buffer to create the instance
		/// from.
		/// </summary>
		/// <param name="buffer">The buffer to create the instance from.</param>
		public AdditionalRecordOutput(byte[] buffer)
			: this(new AdsStream(buffer))
		{ }

		/// <summary>
		/// Writes the complete structure into an ADS stream and returns the
		/// stream.
		/// </summary>
		/// <returns>The write stream containing the data.</returns>
		public byte[] ToAdsBuffer()
		{
			// 28 bytes hold the 4-byte handle plus three 8-byte times. StopRecording is not part
			// of the buffer.
			using (AdsStream stream = new AdsStream(AdditionalRecordOutput.BufferSize))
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

			// The field order must match the stream constructor: handle, start, length, stop.
			writer.Write(this.handle);
			writer.Write(this.StartTime);
			writer.Write(this.RecordLength);
			writer.Write(this.StopTime);
		}
	}
}
