/*
 * Converts a time and a trigger action to and from a 12-byte ADS layout. The layout is the Int64
 * time followed by the action as a 32-bit integer, and the stream constructor and ToAdsStream use
 * the same order.
 */
using System;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Summary description for TriggerActionTime.
	/// </summary>
	public class TriggerActionTime
	{
		/// <summary>
		/// 8 bytes for the Int64 time plus 4 for the action.
		/// </summary>
		public static int BufferSize = 8+4;
		public Int64 actionTime;
		public TriggerEventAction action;
		
		public TriggerActionTime(Int64 actionTime, TriggerEventAction action)
		{
			this.actionTime = actionTime;
			this.action = action;
		}

		public TriggerActionTime(AdsStream stream)
		{
			AdsBinaryReader reader = new AdsBinaryReader(stream);

			this.actionTime = reader.ReadInt64();
			// The cast accepts any Int32, even a value that is not a defined TriggerEventAction
			// member.
			this.action     = (TriggerEventAction)reader.ReadInt32();
		}

		public TriggerActionTime(byte [] buffer)
			: this(new AdsStream(buffer))
		{ }

		public byte[] ToAdsBuffer()
		{
			using (AdsStream stream = this.ToAdsStream())
				return stream.GetBuffer();
		}

		public AdsStream ToAdsStream()
		{
			AdsStream       stream = new AdsStream(TriggerActionTime.BufferSize);
			AdsBinaryWriter writer = new AdsBinaryWriter(stream);

			writer.Write(this.actionTime);
			writer.Write((int)this.action);
			return stream;
		}
	}
}
