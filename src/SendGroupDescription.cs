/*
 * Wraps a single SendFrameTimes record as a message of its own. It can be read from a buffer or a
 * shared reader and written back as a 36-byte buffer.
 */
using System;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class SendGroupDescription
   {
      /// <summary>
      /// Equals SendFrameTimes.BufferSize by repeating its expression; if that record's layout
      /// changes, this constant must change with it.
      /// </summary>
      public const Int32 BufferSize = 4 + 4 * 8;

      public SendFrameTimes SendFrameTimes;

      public SendGroupDescription(SendFrameTimes SendFrameTimes)
      {
         this.SendFrameTimes = SendFrameTimes;
      }

      /// <summary>
      /// Reads from a reader the caller owns and leaves it open, unlike the byte[] constructor.
      /// </summary>
      public SendGroupDescription(AdsBinaryReader reader)
      {
         this.SendFrameTimes = new SendFrameTimes(reader);
      }

      public SendGroupDescription(byte[] data)
      {
         AdsBinaryReader reader = new AdsBinaryReader(new AdsStream(data));
         this.SendFrameTimes = new SendFrameTimes(reader);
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
         AdsStream stream = new AdsStream(new byte[GetBufferSize()]);
         AdsBinaryWriter writer = new AdsBinaryWriter(stream);
         this.SendFrameTimes.Write(writer);
         return stream;
      }

      #endregion

      public int GetBufferSize()
      {
         return SendGroupDescription.BufferSize;
      }
   }
}
