/*
 * Holds one channel's record timing (a handle, three 64-bit values and a task-time flag) and reads
 * or writes it as a 29-byte record on a caller's reader or writer. The reader and writer are left
 * open, so several records can share one stream.
 */
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public class ChannelRecordTimes
   {
      /// <summary>
      /// 4 bytes for Handle, 3 * 8 for the long fields and 1 for the bool, in the order Write emits
      /// them.
      /// </summary>
      public const int BufferSize = 28 + 1;

      public int Handle;
      public long TargetNotificationDelay;
      public long TargetNotificationSamples;
      public long TargetSampleTime;
      public bool UseTaskTime;

      public ChannelRecordTimes() 
      {
      }

      public ChannelRecordTimes(int handle, long TND, long TNS, long TST, bool tasktime)
      {
         this.Handle = handle;
         this.TargetNotificationDelay = TND;
         this.TargetNotificationSamples = TNS;
         this.TargetSampleTime = TST;
         this.UseTaskTime = tasktime;
      }

      public ChannelRecordTimes(AdsBinaryReader reader)
      {
         this.Handle = reader.ReadInt32();
         this.TargetNotificationDelay = reader.ReadInt64();
         this.TargetNotificationSamples = reader.ReadInt64();
         this.TargetSampleTime = reader.ReadInt64();
         this.UseTaskTime = reader.ReadBoolean();
      }

      public void Write(AdsBinaryWriter writer)
      {
         writer.Write(Handle);
         writer.Write(this.TargetNotificationDelay);
         writer.Write(this.TargetNotificationSamples);
         writer.Write(this.TargetSampleTime);
         writer.Write(this.UseTaskTime);
      }
   }
}
