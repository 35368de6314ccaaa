/*
 * Holds three 64-bit server timestamps (run start, record start and end) and reads or writes them
 * as a 24-byte block in that order. They can stand alone through the byte[] constructor and
 * ToAdsStream. They can also be embedded in a larger message through the BinaryReader constructor
 * and Write, as StatusNotificationSample does after its state field.
 */
using System.IO;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public struct ServerStatusTimes
   {
      public const int BufferSize = 3*8;

      public long RunStartTime;
      public long RecordStartTime;
      public long EndTime;

      public ServerStatusTimes(long RunStartTime, long RecordStartTime, long EndTime)
      {
         this.RunStartTime = RunStartTime;
         this.RecordStartTime = RecordStartTime;
         this.EndTime = EndTime;
      }

      /// <summary>
      /// Owns its reader and closes it, which also closes the stream made over data.
      /// </summary>
      public ServerStatusTimes(byte[] data)
      {
         AdsBinaryReader reader = new AdsBinaryReader(new AdsStream(data));
         this.RunStartTime = reader.ReadInt64();
         this.RecordStartTime = reader.ReadInt64();
         this.EndTime = reader.ReadInt64();
         reader.Close();
      }

      /// <summary>
      /// Leaves the caller's reader open and advanced by 24 bytes.
      /// </summary>
      public ServerStatusTimes(BinaryReader reader)
      {
         this.RunStartTime = reader.ReadInt64();
         this.RecordStartTime = reader.ReadInt64();
         this.EndTime = reader.ReadInt64();
      }

      #region IComm_PokeNotifier Members

      public byte[] ToAdsBuffer()
      {
         using (AdsStream stream = this.ToAdsStream())
         {
            return stream.GetBuffer();
         }
      }

      public AdsStream ToAdsStream()
      {
         AdsStream stream = new AdsStream(BufferSize);
         BinaryWriter writer = new BinaryWriter(stream);
         writer.Write(RunStartTime);
         writer.Write(RecordStartTime);
         writer.Write(EndTime);
         return stream;
      }

      public void Write(BinaryWriter writer)
      {
         writer.Write(RunStartTime);
         writer.Write(RecordStartTime);
         writer.Write(EndTime);
      }
      #endregion
   }
}
