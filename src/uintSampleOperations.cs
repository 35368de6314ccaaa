/*
 * Implements sample comparison and ADS I/O for 4-byte unsigned integers. It follows the same
 * pattern as the other integer types: comparisons, an unchanged ReplaceInfinity, and little-endian
 * reads and writes through the reader and writer.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct uintSampleOperations : ISampleOperations<uint> 
	{
		public static int SampleSize = 4;
		#region ISampleOperations<uint> Members

		public bool Greater(uint v1, uint v2)
		{
			// The comparison is unsigned, so 0xFFFFFFFF is greater than 1.
			return v1 > v2;
		}

		public bool Greater(uint v1, double v2)
		{
			// The uint widens exactly to double, so it compares correctly with negatives. For
			// example, Greater(0u, -1.0) is true.
			return v1 > v2;
		}

		public bool GreaterEqual(uint v1, uint v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(uint v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(uint v1, uint v2)
		{
			return v1 < v2;
		}

		public bool Smaller(uint v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(uint v1, uint v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(uint v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(uint v1, uint v2)
		{
			return v1 == v2;
		}

		public bool Equal(uint v1, double v2)
		{
			return v1 == v2;
		}
		
		public uint ReplaceInfinity(uint val)
		{
			// Unsigned integers cannot be infinite, so the value is unchanged.
			return val;
		}

		public uint Read( BinaryReader adsReader) 
		{
			return adsReader.ReadUInt32();
		}

		public uint[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			uint[] val = new  uint [count];
			for ( int i = 0; i < count; i++) 
			{
				val[i] = adsReader.ReadUInt32();
			}
			return val;
		}

		public uint ReadInvers( BinaryReader adsReader) 
		{
			// The byte order is the same as Read.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, uint value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter,  uint[] values) 
		{
			for ( int i = 0; i <  values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public uint FromAdsBuffer( byte[] buffer)
		{
			// The first 4 bytes are decoded in the machine's byte order, and fewer than 4 bytes
			// throws.
			return System.BitConverter.ToUInt32(buffer, 0);
		}

		public byte[] ToAdsBuffer( uint value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 8 samples take 32 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
