using System.IO;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Datapoint is one sample of the scope.
	/// </summary>
	/// <typeparam name="T">The type of the data sample.</typeparam>
	public class DataPoint<T>
	{
		/// <summary>
		/// Timestamp of this sample
		/// </summary>
		public long xTime;

		/// <summary>
		/// The value of the sample.
		/// </summary>
		public T yValue;

		/// <summary>
		/// NO-ARG Constructor
		/// </summary>
		public DataPoint()
		{
			// The no-argument constructor gives a sample at time 0 holding the default value of T,
			// for example 0 for numeric types.
			xTime  = 0;
			yValue = default(T);
		}

		/// <summary>
		/// Constructor with time and value as parameters.
		/// </summary>
		/// <param name="xTime">Time of datapoint.</param>
		/// <param name="yValue">Actual value as type T.</param>
		public DataPoint(long xTime, T yValue)
		{
			this.xTime  = xTime;
			this.yValue = yValue;
		}

		/// <summary>
		/// Constructor that deserializes a stream (BinaryReader)
		/// </summary>
		/// <param name="reader">The BinaryReader which contains the data.</param>
		/// <param name="ops">An object that holds all sample specific operations.</param>
		public DataPoint(BinaryReader reader, ISampleOperations<T> ops)
		{
			// The field order here, an 8-byte time followed by the value, must match Write,
			// because the reader has no other way to find where the value starts.
			this.xTime = reader.ReadInt64();
			this.yValue = ops.Read(reader);
		}

		/// <summary>
		/// Serialize the data to the BinaryWriter.
		/// </summary>
		/// <param name="writer">The BinaryWriter where the data should be serialized.</param>
		/// <param name="ops">An object that holds all sample specific operations.</param>
		public void Write(BinaryWriter writer, ISampleOperations<T> ops)
		{
			// The time is written first so that a reader can take the first 8 bytes of each point
			// as its timestamp.
			writer.Write(this.xTime);
			ops.Write(writer, this.yValue);
		}

		/// <summary>
		/// Returns the needed size using the given sample specific operations
		/// object.
		/// </summary>
		/// <param name="ops">An object that can give the size of a data 
		/// sample.</param>
		/// <returns>size of a single datapoint in bytes.</returns>
		public static int GetBufferSize(ISampleOperations<T> ops)
		{
			// 8 bytes hold the Int64 time, and the rest is the size of one sample. For example,
			// with a 4-byte sample a point takes 12 bytes.
			return 8 + ops.GetSize(1);
		}

		/// <summary>
		/// We just return the hash of the timestamp here because a datapoint is
		/// uniquely identified by its timestamp.
		/// </summary>
		/// <returns>The hash code of the current timestamp.</returns>
		public override int GetHashCode()
		{
			// Two points with the same time give the same hash, whatever their values.
			return this.xTime.GetHashCode();
		}
	}
}
