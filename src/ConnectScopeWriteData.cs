/*
 * Packs the start and stop modes, three flags and two strings that set up a scope server
 * connection into a binary buffer, and unpacks them again. ToAdsStream writes the modes as 32-bit
 * values, then the three bools, then the work folder and the net ID string, and GetBufferSize
 * sizes the stream for that layout. The byte[] constructor reads the same order but picks the
 * string format from the third flag: fixed-length PLC strings when startServerFromFile is set,
 * length-prefixed strings otherwise.
 */
using System;
using System.Linq;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class ConnectScopeWriteData
   {
     

      public RunMode StartMode;
      public StopMode StopMode;
      public string ServerWorkFolder;
      public bool StoreOnDisk;
      public bool UseLocalServer;
      public string NetIDString;
      /// <summary>
      /// This is used in the mbx-module file to enable the scope 2 server to start from file
      /// </summary>
      public bool startServerFromFile;

      public ConnectScopeWriteData(RunMode startMode, StopMode stopMode, string serverWorkFolder, bool storeOnDisk, bool useLocalServer, string netIdString)
      {
         this.StartMode = startMode;
         this.StopMode = stopMode;
         this.ServerWorkFolder = serverWorkFolder;
         this.StoreOnDisk = storeOnDisk;
         this.UseLocalServer = useLocalServer;
         this.NetIDString = netIdString;
         this.startServerFromFile = false;
      }

      public ConnectScopeWriteData(byte[] buffer)
      {
         AdsStream stream = new AdsStream(buffer);
         var reader = new AdsBinaryReader(stream);
         this.StartMode = (RunMode)reader.ReadUInt32();
         this.StopMode = (StopMode)reader.ReadUInt32();
         this.StoreOnDisk = reader.ReadBoolean();
         this.UseLocalServer = reader.ReadBoolean();
         startServerFromFile = reader.ReadBoolean();
         // The flag is read before the strings because it decides how they are encoded;
         // ReadPlcString is given 80 for the folder and 23 for the net ID.
         if (startServerFromFile)
         {
            this.ServerWorkFolder = reader.ReadPlcString(80);
            this.NetIDString = reader.ReadPlcString(23);
         }
         else
         {
            this.ServerWorkFolder = reader.ReadString(); // AdsStringCoder Length + Countinformation + Variable name length
            this.NetIDString = reader.ReadString(); // AdsStringCoder Length + Countinformation + Variable name length 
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
         writer.Write((UInt32)this.StartMode);
         writer.Write((UInt32)this.StopMode);
         writer.Write(this.StoreOnDisk);
         writer.Write(this.UseLocalServer);
         writer.Write(startServerFromFile);
         // Both strings use the length-prefixed string overload, whatever startServerFromFile
         // holds.
         writer.Write(this.ServerWorkFolder); 
         writer.Write(this.NetIDString); 
         return stream;
      }

      #endregion

      /// <summary>
      /// 8 bytes for the two modes, 3 for the bools and 2 * (Length + 1) for each string. A
      /// 7-character folder and an 11-character net ID give 8 + 2 * (8 + 12) + 3 = 51. Both strings
      /// must be non-null, or reading Length throws.
      /// </summary>
      public int GetBufferSize()
      {
         return  8 + 2 * (this.ServerWorkFolder.Length + 1 + this.NetIDString.Length + 1)+ 3; // AdsStringCoder Length + Countinformation + Variable name length
      }
   }
}
