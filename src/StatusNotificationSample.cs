/*
 * Combines a server state with its ServerStatusTimes and reads or writes them as a 28-byte record:
 * the state as a 32-bit unsigned value, then the three timestamps.
 */
using System;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class StatusNotificationSample
   {
      /// <summary>
      /// 4 bytes for the state plus ServerStatusTimes.BufferSize, which is 24.
      /// </summary>
      public const int BufferLength = 4 + 3*8;

      public ScopeServerState state;

      public ServerStatusTimes Times;

      public StatusNotificationSample(ScopeServerState state, ServerStatusTimes times)
      {
         this.state = state;
         Times = times;
      }
      /// <summary>
      /// Closes the reader at the end, which also closes the stream passed in.
      /// </summary>
      public StatusNotificationSample(AdsStream stream)
      {
         AdsBinaryReader reader = new AdsBinaryReader(stream);
         state = (ScopeServerState)reader.ReadUInt32();
         Times = new ServerStatusTimes(reader);
         reader.Close();
      }

      public StatusNotificationSample(byte[] buffer)
      {
         AdsStream stream = new AdsStream(buffer);
         AdsBinaryReader reader = new AdsBinaryReader(stream);
         state = (ScopeServerState)reader.ReadUInt32();
         Times = new ServerStatusTimes(reader);
         reader.Close();
      }

      public byte[] ToAdsBuffer()
      {
         using (AdsStream stream = this.ToAdsStream())
         {
            return stream.GetBuffer();
         }
      }

      public AdsStream ToAdsStream()
      {
         AdsStream stream = new AdsStream(BufferLength);
         AdsBinaryWriter writer = new AdsBinaryWriter(stream);
         writer.Write((UInt32)state);
         // Delegates to ServerStatusTimes.Write, so the timestamps follow the state on the same
         // writer.
         Times.Write(writer);
         return stream;
      }

   }
}
