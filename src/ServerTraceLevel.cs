/*
 * Carries a trace SourceLevels value to or from the server as a single 32-bit unsigned number.
 */
using System;
using System.Text;
using System.Diagnostics;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class ServerTraceLevel
   {
      public SourceLevels Level;

      public ServerTraceLevel()
      {
         // Off is the level used when none is given.
         this.Level = SourceLevels.Off;
      }

      public ServerTraceLevel(SourceLevels level)
      {
         this.Level = level;
      }

      public ServerTraceLevel(AdsStream stream)
      {
         AdsBinaryReader reader = new AdsBinaryReader(stream);
         this.Level = (SourceLevels)reader.ReadUInt32();
         // Closing the reader also closes the caller's stream, so it cannot be read further
         // afterwards.
         reader.Close();
      }

      public byte[] ToBytes()
      {
         return BitConverter.GetBytes((UInt32)this.Level);
      }

      public AdsStream ToAdsStream()
      {
         return new AdsStream(ToBytes());
      }

   }
}
