using System.Text;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   /// <summary>
   /// Holds the server's working folder path.
   /// </summary>
   public class ServerWorkfolder
   {
      public string Workfolder;

      public ServerWorkfolder(string workfolder)
      {
         this.Workfolder = workfolder;
      }

      public ServerWorkfolder(AdsStream stream)
      {
         AdsBinaryReader reader = new AdsBinaryReader(stream);
         // The rest of the stream is the folder as raw UTF-8 with no length, as ToBytes writes it.
         this.Workfolder = Encoding.UTF8.GetString(reader.ReadBytes((int)(stream.Length - stream.Position)));
         reader.Close();
      }

      public byte[] ToBytes()
      {
         // An empty folder gives an empty array. A null folder throws.
         return Encoding.UTF8.GetBytes(Workfolder);
      }

      public AdsStream ToAdsStream()
      {
         return new AdsStream(ToBytes());
      }
   }
}
