/*
 * Describes a recording run as a record length plus one ChannelRecordTimes per channel. It is
 * serialized as a 64-bit length, a 32-bit channel count, then the 29-byte channel records in array
 * order.
 */
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class RunModeDescription
   {
      public long RecordLength;
      public int ChannelCount;
      public ChannelRecordTimes[] ChannelTimes;

      public RunModeDescription(long rectime, ChannelRecordTimes[] channelTimes)
      {
         this.RecordLength = rectime;
         // The count comes from the array, so a null array throws here. ToAdsStream and
         // GetBufferSize rely on ChannelCount, not ChannelTimes.Length, so both must stay equal if
         // either field is replaced.
         this.ChannelCount = channelTimes.Length;
         this.ChannelTimes = channelTimes;
      }

      public RunModeDescription(byte[] buffer)
      {
         var reader = new AdsBinaryReader(new AdsStream(buffer));
         this.RecordLength = reader.ReadInt64();
         this.ChannelCount = reader.ReadInt32();
         // A negative count from the buffer makes this allocation throw; zero gives an empty array
         // and no records are read.
         this.ChannelTimes = new ChannelRecordTimes[this.ChannelCount];

         for (int i = 0; i < this.ChannelCount; i++)
         {
            this.ChannelTimes[i] = new ChannelRecordTimes(reader);
         }
         reader.Close();
      }

      #region IComm Members

      public byte[] ToAdsBuffer()
      {
         using (AdsStream stream = this.ToAdsStream())
         {
            return stream.GetBuffer();
         }
      }

      public AdsStream ToAdsStream()
      {
         AdsStream stream = new AdsStream(GetBufferSize());
         AdsBinaryWriter writer = new AdsBinaryWriter(stream);
         writer.Write(this.RecordLength);
         writer.Write(this.ChannelCount);
         for (int i = 0; i < this.ChannelCount; i++)
         {
            this.ChannelTimes[i].Write(writer);
         }
         return stream;
      }

      #endregion

      public int GetBufferSize()
      {
         // 8 bytes for RecordLength, 4 for ChannelCount and 29 per channel; three channels need 12
         // + 3 * 29 = 99 bytes.
         return 12 + this.ChannelCount * ChannelRecordTimes.BufferSize; 
      }
   }
}
