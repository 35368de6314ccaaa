/*
 * Implements sample comparison and ADS I/O for 2-byte signed integers. Reads, writes and buffer
 * conversion keep a single byte order, and ReadInvers does not swap bytes for this type.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct shortSampleOperations : ISampleOperations<short> 
	{
		public static int SampleSize = 2;
		#region ISampleOperations<short> Members

		public bool Greater(short v1, short v2)
		{
			return v1 > v2;
		}

		public bool Greater(short v1, double v2)
		{
			// Every short converts exactly to double, so for example Equal(-5, -5.0) is true.
			return v1 > v2;
		}

		public bool GreaterEqual(short v1, short v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(short v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(short v1, short v2)
		{
			return v1 < v2;
		}

		public bool Smaller(short v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(short v1, short v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(short v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(short v1, short v2)
		{
			return v1 == v2;
		}

		public bool Equal(short v1, double v2)
		{
			return v1 == v2;
		}

		public short  ReplaceInfinity(short val)
		{
			// There is no infinity for integers, so the value is returned as is.
			return val;
		}

		public short Read( BinaryReader adsReader) 
		{
			// BinaryReader reads the 2 bytes little-endian.
			return adsReader.ReadInt16();
		}

		public short[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			short[] val = new short[count];
			for ( int i = 0; i < count; i++) 
			{
				val[i] = adsReader.ReadInt16();
			}
			return val;
		}

		public short ReadInvers( BinaryReader adsReader) 
		{
			// This delegates to Read, so the bytes are not swapped.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, short value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, short[] values) 
		{
			for ( int i = 0; i < values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public short FromAdsBuffer( byte[] buffer)
		{
			// The first 2 bytes are decoded in the machine's byte order.
			return System.BitConverter.ToInt16(buffer, 0);
		}

		public byte[] ToAdsBuffer( short value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 100 samples take 200 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
