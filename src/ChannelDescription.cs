/*
 * Describes one scope channel (where a value is read and how it is sampled) and converts it to and
 * from a flat binary buffer with a fixed field order. The value is addressed either by index group
 * and offset or by symbol name, as SymbolBased says, with optional oversampling and task-context
 * settings. The constructors fill the fields for each addressing and oversampling case. The byte[]
 * constructor and ToAdsStream share one field order, with GetBufferSize sizing the stream that
 * ToAdsStream fills and ToAdsBuffer returns.
 */
using System;
using System.IO;
using TwinCAT.Ads;


namespace TwinCAT.Scope2.Communications
{
   public class ChannelDescription
   {
      public int TargetPort;
      public Scope2DataType DataType;
      public UInt32 IndexGroup;
      public UInt32 IndexOffset;
      public UInt32 VariableSize;
      public int FileHandle; // needs only to be set when it needs to be stored on disk
      public bool SymbolBased; // defines which variable type should be used IndexGroup/Offset or Instance Path/Symbol
      public bool UseOversampling;

      public UInt32 OversamplingRate; // oversampling rate if UseOversampling is set to true
      public bool UseOversamplingSymbol;
      public bool UseOversamplingArray;

      /// <summary>
      /// Must not be null: GetBufferSize reads its Length, and the writer's string overload cannot
      /// write null.
      /// </summary>
      public string AdsSymbolName;
      public bool UseTaskSampleTime;
      public bool IsArrayType;
      public bool UseTaskContext;
      public int ContextMask;

      /// <summary>
      /// Index-based channel without oversampling: SymbolBased is false, the name is empty, and
      /// oversampling and task context stay off.
      /// </summary>
      public ChannelDescription(int tarPort, Scope2DataType type, uint indexGroup, uint indexOffset, uint varSize, int dataFileHandle, bool useTaskSampletime, bool isArrayType) 
      {
         this.TargetPort = tarPort;
         this.DataType = type;
         this.IndexGroup = indexGroup;
         this.IndexOffset = indexOffset;
         this.VariableSize = varSize;
         this.FileHandle = dataFileHandle;
         this.SymbolBased = false;
         this.UseOversampling = false;
         this.OversamplingRate = 0;
         this.UseOversamplingArray = false;
         this.UseOversamplingSymbol = false;
         // Empty rather than null, so that GetBufferSize and the string write in ToAdsStream still
         // work; an empty name gets the minimum 2 reserved bytes.
         this.AdsSymbolName = String.Empty;
         this.UseTaskSampleTime = useTaskSampletime;
         this.IsArrayType = isArrayType;
         ContextMask = 0;
         this.UseTaskContext = false;
      }

      /// <summary>
      /// Index-based channel with oversampling options; the symbol name stays empty and task
      /// context stays off.
      /// </summary>
      public ChannelDescription(int tarPort, Scope2DataType type, uint indexGroup, uint indexOffset, uint varSize, int dataFileHandle, bool useTaskSampletime, bool useOversampling, uint oversampleRate, bool useArray, bool useSymbol, bool isArrayType)
      {
         this.TargetPort = tarPort;
         this.DataType = type;
         this.IndexGroup = indexGroup;
         this.IndexOffset = indexOffset;
         this.VariableSize = varSize;
         this.FileHandle = dataFileHandle;
         this.SymbolBased = false;
         this.UseOversampling = useOversampling;
         this.OversamplingRate = oversampleRate;
         this.UseOversamplingSymbol = useSymbol;
         this.UseOversamplingArray = useArray;
         this.AdsSymbolName = String.Empty;
         this.UseTaskSampleTime = useTaskSampletime;
         this.IsArrayType = isArrayType;
         ContextMask = 0;
         this.UseTaskContext = false;
      }

      /// <summary>
      /// Symbol-based channel: IndexGroup and IndexOffset are zeroed because the symbol name
      /// addresses the value instead.
      /// </summary>
      public ChannelDescription(int tarPort, Scope2DataType type, uint varSize, int dataFileHandle, bool useTaskSampletime, string AdsSymbolName, bool isArrayType)
      {
         this.TargetPort = tarPort;
         this.DataType = type;
         this.IndexGroup = 0;
         this.IndexOffset = 0;
         this.VariableSize = varSize;
         this.FileHandle = dataFileHandle;
         this.SymbolBased = true;
         this.UseOversampling = false;
         this.OversamplingRate = 0;
         this.UseOversamplingSymbol = false;
         this.UseOversamplingArray = false;
         // The parameter has the same name as the field, so the this prefix is what makes this
         // assign the field.
         this.AdsSymbolName = AdsSymbolName;
         this.UseTaskSampleTime = useTaskSampletime;
         this.IsArrayType = isArrayType;
         ContextMask = 0;
         this.UseTaskContext = false;
      }

      public ChannelDescription(int tarPort, Scope2DataType type, uint varSize, int dataFileHandle, bool useTaskSampletime, string AdsSymbolName, bool useOversampling, uint oversampleRate, bool useArray, bool useSymbol, bool isArrayType)
      {
         this.TargetPort = tarPort;
         this.DataType = type;
         this.IndexGroup = 0;
         this.IndexOffset = 0;
         this.VariableSize = varSize;
         this.FileHandle = dataFileHandle;
         this.SymbolBased = true;
         this.UseOversampling = useOversampling;
         this.OversamplingRate = oversampleRate;
         this.UseOversamplingSymbol = useSymbol;
         this.UseOversamplingArray = useArray;
         this.AdsSymbolName = AdsSymbolName;
         this.UseTaskSampleTime = useTaskSampletime;
         this.IsArrayType = isArrayType;
         ContextMask = 0;
         this.UseTaskContext = false;
      }
      /// <summary>
      /// Initializes a new instance of the ChannelDescription class.
      /// </summary>
      public ChannelDescription(int tarPort, Scope2DataType type, uint varSize, int dataFileHandle, bool useTaskSampletime, string AdsSymbolName, bool useOversampling, uint oversampleRate, bool useArray, bool useSymbol, bool isArrayType, bool useTaskContext, int contextMask)
      {
         this.TargetPort = tarPort;
         this.DataType = type;
         this.IndexGroup = 0;
         this.IndexOffset = 0;
         this.VariableSize = varSize;
         this.FileHandle = dataFileHandle;
         this.SymbolBased = true;
         this.UseOversampling = useOversampling;
         this.OversamplingRate = oversampleRate;
         this.UseOversamplingSymbol = useSymbol;
         this.UseOversamplingArray = useArray;
         this.AdsSymbolName = AdsSymbolName;
         this.UseTaskSampleTime = useTaskSampletime;
         this.IsArrayType = isArrayType;
         // Only this constructor takes the task-context settings; the others set ContextMask to 0
         // and UseTaskContext to false.
         this.ContextMask = contextMask;
         this.UseTaskContext = useTaskContext;
      }

      /// <summary>
      /// Rebuilds a channel from a buffer written by ToAdsStream, reading fields in exactly the
      /// writer's order; a change on one side must be mirrored on the other, or later fields are
      /// read from the wrong offsets.
      /// </summary>
      public ChannelDescription(byte[] data)
      {
         AdsBinaryReader reader = new AdsBinaryReader(new AdsStream(data));
         this.TargetPort = reader.ReadInt32();
         this.DataType = (Scope2DataType)reader.ReadUInt32();
         this.VariableSize = reader.ReadUInt32();
         this.FileHandle = reader.ReadInt32();
         this.SymbolBased = reader.ReadBoolean();
         this.IndexGroup = reader.ReadUInt32();
         this.IndexOffset = reader.ReadUInt32();
         this.UseOversampling = reader.ReadBoolean();
         this.OversamplingRate = reader.ReadUInt32();
         this.UseOversamplingSymbol = reader.ReadBoolean();
         this.UseOversamplingArray = reader.ReadBoolean();
         // The name is length-prefixed, so the flags after it start right after its bytes rather
         // than at a fixed offset.
         this.AdsSymbolName = reader.ReadString();
         this.UseTaskSampleTime = reader.ReadBoolean();
         this.IsArrayType = reader.ReadBoolean();
         this.ContextMask = reader.ReadInt32();
         this.UseTaskContext = reader.ReadBoolean();
         // Closing the reader also closes the stream it wraps, which was made here over the
         // caller's array.
         reader.Close();
      }

      #region IComm Members

      /// <summary>
      /// The buffer is taken inside the using block, before the stream is disposed.
      /// </summary>
      public byte[] ToAdsBuffer()
      {
         using (AdsStream stream = this.ToAdsStream())
         {
            return stream.GetBuffer();
         }
      }

      public AdsStream ToAdsStream()
      {
         // The stream wraps a fixed array of GetBufferSize bytes, so every field written below has
         // to fit in that size.
         AdsStream stream = new AdsStream(new byte[GetBufferSize()]);
         AdsBinaryWriter writer = new AdsBinaryWriter(stream); ;
         writer.Write(this.TargetPort);
         writer.Write((uint)this.DataType);
         writer.Write(this.VariableSize);
         writer.Write(this.FileHandle);
         // Order departs from declaration order here: SymbolBased comes before IndexGroup and
         // IndexOffset, as the reader expects.
         writer.Write(this.SymbolBased);
         writer.Write(this.IndexGroup);
         writer.Write(this.IndexOffset);
         writer.Write(this.UseOversampling);
         writer.Write(this.OversamplingRate);
         writer.Write(this.UseOversamplingSymbol);
         writer.Write(this.UseOversamplingArray);
         writer.Write(this.AdsSymbolName); // AdsStringCoder Length + Countinformation + Variable name length
         writer.Write(this.UseTaskSampleTime);
         writer.Write(this.IsArrayType);
         writer.Write(this.ContextMask);
         writer.Write(this.UseTaskContext);
         return stream;
      }

      #endregion

      /// <summary>
      /// Counts 32 bytes for the eight 4-byte fields, 7 for the seven bool fields and 2 * (Length +
      /// 1) for the symbol name. A 6-character name gives 32 + 14 + 7 = 53 bytes, and an empty name
      /// gives 41.
      /// </summary>
      public int GetBufferSize()
      {
         return 32 + 2 * (this.AdsSymbolName.Length + 1) + 7; // AdsStringCoder Length + Countinformation + Variable name length
      }
   }
}
