/*
 * Pairs a display start time with a SendFrameTimes record and serializes both as one 44-byte
 * buffer: the 64-bit start time followed by the 36-byte frame times.
 */
using System;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class DisplayModeDescription
   {
      /// <summary>
      /// Static rather than const; it is computed once from SendFrameTimes.BufferSize as 8 + 36 =
      /// 44.
      /// </summary>
      public static Int32 BufferSize = 8 + SendFrameTimes.BufferSize;
      public long DisplayStartTime;
      public SendFrameTimes SendFrameTimes;

      public DisplayModeDescription(long DisplayStartTime, SendFrameTimes SendFrameTimes)
      {
         this.DisplayStartTime = DisplayStartTime;
         // SendFrameTimes is a struct, so this stores a copy, and later changes to the caller's
         // value are not seen here.
         this.SendFrameTimes = SendFrameTimes;
      }

      public DisplayModeDescription(byte[] buffer)
      {
         var reader = new AdsBinaryReader(new AdsStream(buffer));
         this.DisplayStartTime = reader.ReadInt64();
         this.SendFrameTimes = new SendFrameTimes(reader);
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
         AdsStream stream = new AdsStream(GetBufferSize());
         AdsBinaryWriter writer = new AdsBinaryWriter(stream);
         writer.Write(this.DisplayStartTime);
         this.SendFrameTimes.Write(writer);
         return stream;
      }

      public int GetBufferSize()
      {
         return BufferSize; 
      }
   }
}
