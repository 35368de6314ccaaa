/*
 * Carries a single server port and converts it to and from a 4-byte buffer holding that port as a
 * 32-bit integer.
 */
using System.IO;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class ConnectScopeReadData
   {

      public static int Size { get { return 4; } }

      public int ServerPort;

      public ConnectScopeReadData(int port)
      {
         this.ServerPort = port;
      }

      public ConnectScopeReadData(byte[] buffer)
      {
         // Reads only the first 4 bytes; a shorter buffer makes ReadInt32 throw an
         // EndOfStreamException.
         var reader = new BinaryReader(new AdsStream(buffer));
         this.ServerPort = reader.ReadInt32();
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
         // Sized by GetBufferSize, which returns Size, to hold exactly the one integer.
         AdsStream stream = new AdsStream(GetBufferSize());
         AdsBinaryWriter writer = new AdsBinaryWriter(stream);
         writer.Write(this.ServerPort);
         return stream;
      }

      #endregion

      public int GetBufferSize()
      {
         return ConnectScopeReadData.Size;
      }
   }
}
