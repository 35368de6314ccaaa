/*
 * Implements sample comparison and ADS I/O for 8-byte signed integers. The double overloads widen
 * the long, which can round large values, and reads and writes keep the reader's byte order.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct longSampleOperations : ISampleOperations<long> 
	{
		public static int SampleSize = 8;
		
		#region ISampleOperations<long> Members

		public bool Greater(long v1, long v2)
		{
			return v1 > v2;
		}

		public bool Greater(long v1, double v2)
		{
			// Values above 2^53 can round when converted. For example, Equal(9007199254740993,
			// 9007199254740992.0) is true, because the long rounds down to the double.
			return v1 > v2;
		}

		public bool GreaterEqual(long v1, long v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(long v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(long v1, long v2)
		{
			return v1 < v2;
		}

		public bool Smaller(long v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(long v1, long v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(long v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(long v1, long v2)
		{
			return v1 == v2;
		}

		public bool Equal(long v1, double v2)
		{
			return v1 == v2;
		}

		public long ReplaceInfinity(long val)
		{
			// Integer samples are returned unchanged.
			return val;
		}

		public long Read( BinaryReader adsReader) 
		{
			return adsReader.ReadInt64();
		}

		public long[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			long[] val = new long[count];
			for ( int i = 0; i < count; i++) 
			{
				// Each sample consumes 8 bytes from the reader.
				val[i] = adsReader.ReadInt64();
			}
			return val;
		}

		public long ReadInvers( BinaryReader adsReader) 
		{
			// There is no byte reversal here, so this matches Read.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, long value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, long[] values) 
		{
			for ( int i = 0; i < values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public long FromAdsBuffer( byte[] buffer)
		{
			// At least 8 bytes are required from index 0.
			return System.BitConverter.ToInt64(buffer, 0);
		}

		public byte[] ToAdsBuffer( long value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 4 samples take 32 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
