using System;
using System.Collections.Generic;
using System.IO;

using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// A DataBlock consists of a list of parameters which allow the client to
	/// identify data blocks and find out were it fits in the channels continuous
	/// memory layout.
	/// A DataBlock is a single buffer that is rewritten multiple times according to
	/// a given buffer size. Note that the write border is used to distinct between
	/// new and old data. After the block is read by a client the write border should
	/// be moved back to zero.
	/// </summary>
	/// <typeparam name="T">The type of the data that will be stored within
	/// the data block.</typeparam>
	public class DataBlock<T>
	{
		/// <summary>
		/// The number of bytes the header of a DataBlock occupies.
		/// This header can be serialized using ToAdsBuffer() and deserialized using
		/// the DataSample(BinaryReader) constructor.
		/// </summary>
		public const int HeaderSize = 32;

		/// <summary>
		/// The index of this datablock inside the ring buffer of a channel
		/// </summary>
		private uint index;

		/// <summary>
		/// The timestamp of the first sample of this data block. To get the
		/// timestamp of the last entry use 
		/// <code>
		/// startTimeStamp + ((sampleCount-1) * sampleTime)
		/// </code>
		/// instead
		/// </summary>
		private Int64 startTime;

		/// <summary>
		/// The last timestamp of the last sample of this DataBlock
		/// </summary>
		private uint lengthTime;

		/// <summary>
		/// The total number of samples inside this DataBlock. This property will
		/// be kept updated when removing samples from the datablock.
		/// </summary>
		private int sampleCount;

		/// <summary>
		/// The sample time in 100 nano second units used to record this data
		/// block.
		/// </summary>
		private uint sampleTime;

		/// <summary>
		/// The index of the sample with the maximum value inside this DataBlock.
		/// </summary>
		private int indexOfMaxValue;

		/// <summary>
		/// The index of the sample with the minimum value inside this DataBlock.
		/// </summary>
		private int indexOfMinValue;

		/// <summary>
		/// The list of datapoints containing the samples of this DataBlock.
		/// </summary>
		private List<DataPoint<T>> samples;

		/// <summary>
		/// An object holding all sample specific operations.
		/// </summary>
		private ISampleOperations<T> ops;

		#region Properties
		/// <summary>
		/// Gets or sets the index fo this DataBlock
		/// </summary>
		public uint Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		/// <summary>
		/// Gets or sets the start time of the data block.
		/// </summary>
		public Int64 StartTime
		{
			get { return this.startTime; }
			set { this.startTime = value; }
		}

		/// <summary>
		/// Gets or sets the LengthTime of the complete Datablock. Using an ADS
		/// Notification this timespan should be minimum 10ms.
		/// </summary>
		public uint LengthTime
		{
			get { return this.lengthTime; }
			set { this.lengthTime = value; }
		}

		/// <summary>
		/// Gets or sets the number of samples within this DataBlock.
		/// </summary>
		public int SampleCount
		{
			get { return this.sampleCount; }
			set { this.sampleCount = value; }
		}

		/// <summary>
		/// The sample time in 100ns units of this DataBlock. All samples
		/// save with the same time distance to the last sample.
		/// </summary>
		public uint SampleTime
		{
			get { return this.sampleTime; }
			set { this.sampleTime = value; }
		}

		/// <summary>
		/// Gets or sets the index of the datapoint with the maximum value in
		/// this DataBlock.
		/// </summary>
		public int IndexOfMaxValue
		{
			get { return this.indexOfMaxValue; }
			set { this.indexOfMaxValue = value; }
		}

		/// <summary>
		/// Gets or sets the index of the datapoint with the minimum value
		/// within this DataBlock.
		/// </summary>
		public int IndexOfMinValue
		{
			get { return this.indexOfMinValue; }
			set { this.indexOfMinValue = value; }
		}

		/// <summary>
		/// Gets or sets the samples stored within this DataBlock.
		/// </summary>
		public List<DataPoint<T>> Samples
		{
			get { return this.samples; }
			set { this.samples = value; }
		}
		#endregion Properties


		#region Constructors
		/// <summary>
		/// Creates a new instance of the DataBlock class using the given
		/// parameters.
		/// </summary>
		/// <param name="index">The index of this datablock inside its parent
		/// channel buffer</param>
		/// <param name="data">The data within this datablock.</param>
		/// <param name="startTime">The timestamp of the first sample inside this
		/// datablock.</param>
		/// <param name="widthTime">The time from the first sample to the last
		/// sample in 100ns units.</param>
		/// <param name="sampleTime">The sampling time used to generate this
		/// datablock in 100ns units.</param>
		/// <param name="ops">An object holding sample specific operations to
		/// operate on the samples inside the DataBlock.</param>
		public DataBlock(uint index, IEnumerable<DataPoint<T>> data, Int64 startTime, uint widthTime, uint sampleTime, ISampleOperations<T> ops)
		{
			// ops must be set here because Write and GetBufferSize both use it to serialize and
			// size the samples.
			this.ops             = ops;

			this.index           = index;

			// The samples are copied into a new list, so later changes to the caller's sequence do
			// not reach this block.
			this.samples         = new List<DataPoint<T>>(data);
			// sampleCount starts equal to the list length. It can drift from the list later
			// through the SampleCount setter.
			this.sampleCount     = this.samples.Count;
			this.startTime       = startTime;
			this.lengthTime      = widthTime;
			this.sampleTime      = sampleTime;

			// Compute max and min values.
			this.indexOfMaxValue = 0;
			// Both indices start at 0. For an empty block the loop does not run and both indices
			// stay 0, even though index 0 does not exist.
			this.IndexOfMinValue = 0;

			// A single pass tracks both extremes. On ties the earlier index is kept, because only
			// strictly smaller or larger values replace it.
			for (int i = 0; i < this.samples.Count; i++)
			{
				// T is cast to IComparable at run time. A T that does not implement IComparable
				// throws InvalidCastException on the first sample.
				if (((IComparable)this.samples[i].yValue).CompareTo(this.samples[this.indexOfMinValue].yValue) < 0)
					this.indexOfMinValue = i;

				if (((IComparable)this.samples[i].yValue).CompareTo(this.samples[this.indexOfMaxValue].yValue) > 0)
					this.indexOfMaxValue = i;
			}
		}

		/// <summary>
		/// Creats the DataBlock from the given buffer.
		/// </summary>
		/// <param name="buffer">The buffer that contains the delta binary
		/// serialized data block.</param>
		/// <param name="ops">An object holding sample specific operations to
		/// operate on the samples inside the DataBlock.</param>
		public DataBlock(byte[] buffer, ISampleOperations<T> ops)
			: this(new BinaryReader(new AdsStream(buffer)), ops)
		{ }

		/// <summary>
		/// Creates the DataBlock from the current position within the given
		/// BinaryReader.
		/// </summary>
		/// <param name="reader">The binary read containing the delta binary
		/// serialized data block.</param>
		/// <param name="ops">An object holding sample specific operations to
		/// operate on the samples inside the DataBlock.</param>
		public DataBlock(BinaryReader reader, ISampleOperations<T> ops)
		{
			this.ops             = ops;
			// The header is read in the same order Write produces it: 4+8+4+4+4+4+4 = 32 bytes,
			// which matches HeaderSize.
			this.index           = reader.ReadUInt32();
			this.startTime       = reader.ReadInt64();
			this.lengthTime      = reader.ReadUInt32();
			this.sampleCount     = reader.ReadInt32();
			this.sampleTime      = reader.ReadUInt32(); 
			this.indexOfMaxValue = reader.ReadInt32();
			this.indexOfMinValue = reader.ReadInt32();
			this.samples         = new List<DataPoint<T>>();

			// The number of points read comes from the stored count, not from the buffer length,
			// so the buffer must hold at least that many points.
			for (int i = 0; i < this.sampleCount; i++)
			{
				this.samples.Add(new DataPoint<T>(reader, ops));
			}
		}
		#endregion // Constructors.
		#region Serialization Methods.

		/// <summary>
		/// Serializes the datablock to an ADS buffer.
		/// </summary>
		/// <returns>The buffer containing the datablock.</returns>
		public byte[] ToAdsBuffer()
		{
			// GetBuffer returns the whole backing array, which ToAdsStream sized to exactly
			// GetBufferSize.
			using (AdsStream stream = this.ToAdsStream())
				return stream.GetBuffer();
		}

		/// <summary>
		/// Converts the datablock to an ADS stream.
		/// </summary>
		/// <returns>The generated stream.</returns>
		public AdsStream ToAdsStream()
		{
			// The stream is given a fixed array of exactly the serialized size. Writing more than
			// that would overflow it.
			AdsStream       stream = new AdsStream(new byte[this.GetBufferSize()]);
			AdsBinaryWriter writer = new AdsBinaryWriter(stream);

			this.Write(writer);
			writer.Flush();

			return stream;
		}

		/// <summary>
		/// Writes the data block to a BinaryWriter. The data block is stored in
		/// a delta binary format.
		/// </summary>
		/// <param name="writer">The BinaryWriter to serialize the data
		/// block into.</param>
		public void Write(BinaryWriter writer)
		{
			writer.Write(this.index);
			writer.Write(this.startTime);
			writer.Write(this.lengthTime);
			// The stored sampleCount is written, but Write and GetBufferSize go by the list
			// length. The two must agree, or a reader will be out of step.
			writer.Write(this.sampleCount);
			writer.Write(this.sampleTime);
			writer.Write(this.indexOfMaxValue);
			writer.Write(this.indexOfMinValue);

			foreach(DataPoint<T> sample in this.samples)
			{
				sample.Write(writer, this.ops);
			}
		}

		/// <summary>
		/// Lets you query the space needed to serilize this DataBlock.
		/// </summary>
		/// <returns>The buffer length in bytes.</returns>
		public int GetBufferSize()
		{
			// For example, 100 points with a 4-byte sample take 32 + 100 * 12 = 1232 bytes.
			return HeaderSize + (this.samples.Count * DataPoint<T>.GetBufferSize(this.ops));
		}

		/// <summary>
		/// Overridden ToString method to give an identification of the
		/// datablock. To identify the datablock later query the 
		/// Index property.
		/// </summary>
		/// <returns>Descriptive string.</returns>
		public override string ToString()
		{
			return String.Format("DataBlock: {0}", this.index);
		}
		
		/// <summary>
		/// Overridden Equals method: two DataBlocks are equal if they are of
		/// the same type and have the same index.
		/// </summary>
		/// <param name="obj">First datablock to be compared against</param>
		/// <returns>True if obj is an equal DataBlock otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// A null argument or a different runtime type is never equal, so a DataBlock of
			// another T does not count as a match.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			else
			{
				// Equality rests on the hash, which is the index alone. Two blocks with the same
				// index are equal whatever their samples.
				return this.GetHashCode() == obj.GetHashCode();
			}
		}

		/// <summary>
		/// Overloaded equality operator to cover the == operator.
		/// </summary>
		/// <param name="db1">The left hand side data block.</param>
		/// <param name="db2">The right hand site data block.</param>
		/// <returns>True if left hand side and right hand side are equals, otherwise
		/// false.</returns>
		public static bool operator ==(DataBlock<T> db1, DataBlock<T> db2)
		{
			// Object.Equals is used instead of == so the operator does not call itself. It also
			// handles null on either side.
			return Object.Equals(db1, db2);
		}

		/// <summary>
		/// Overloaded unequality operator to covert the != operator.
		/// </summary>
		/// <param name="db1">The left hand side data block.</param>
		/// <param name="db2">The right hand site data block.</param>
		/// <returns>True if left hand side and right hand side are not equal, 
		/// otherwise false.</returns>
		public static bool operator !=(DataBlock<T> db1, DataBlock<T> db2)
		{
			return !Object.Equals(db1, db2);
		}

		/// <summary>
		/// Overriden GetHashCode method used to compare datablocks.
		/// </summary>
		/// <returns>The hash code of this data block.</returns>
		public override int GetHashCode()
		{
			// The uint index is cast to int, so indices above int.MaxValue give negative hash
			// codes.
			return (int)this.index;
		}
		#endregion Serialization Methods.
	}
}
