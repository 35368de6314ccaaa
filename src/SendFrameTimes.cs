/*
 * Holds a channel handle with four 64-bit timing values and reads or writes them, in declaration
 * order, through a caller's BinaryReader or BinaryWriter. This lets the record be embedded in
 * larger messages such as DisplayModeDescription and SendGroupDescription.
 */
using System.IO;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public struct SendFrameTimes
   {
      /// <summary>
      /// 4 bytes for Handle plus four 8-byte longs, 36 in total.
      /// </summary>
      public const int BufferSize = 4 + 4 * 8;

      public int Handle;

      public long SampleTime;

      public long SamplesPerFrame;

      public long DataFrameTime;

      public long InfoFrameTime;

      public SendFrameTimes(int handle, long SampleTime, long SamplesPerFrame, long DataFrameTime, long InfoFrameTime)
      {
         this.Handle = handle;
         this.SampleTime = SampleTime;
         this.SamplesPerFrame = SamplesPerFrame;
         this.DataFrameTime = DataFrameTime;
         this.InfoFrameTime = InfoFrameTime;
      }

      /// <summary>
      /// Leaves the reader open and positioned after the 36 bytes, so the caller can keep reading.
      /// </summary>
      public SendFrameTimes(BinaryReader reader)
      {
         this.Handle = reader.ReadInt32();
         this.SampleTime = reader.ReadInt64();
         this.SamplesPerFrame = reader.ReadInt64();
         this.DataFrameTime = reader.ReadInt64();
         this.InfoFrameTime = reader.ReadInt64();
      }

      public void Write(BinaryWriter writer)
      {
         writer.Write(this.Handle);
         writer.Write(this.SampleTime);
         writer.Write(this.SamplesPerFrame);
         writer.Write(this.DataFrameTime);
         writer.Write(this.InfoFrameTime);
      }
   }
}
