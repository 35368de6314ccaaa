/*
 * Implements sample comparison and ADS I/O for 4-byte signed integers. Values pass through
 * unchanged, with no infinity handling and no byte reversal.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct intSampleOperations : ISampleOperations<int> 
	{
		public static int SampleSize = 4;
		#region ISampleOperations<int> Members

		public bool Greater(int v1, int v2)
		{
			return v1 > v2;
		}

		public bool Greater(int v1, double v2)
		{
			// Every int converts exactly to double, so for example Greater(3, 2.5) is true.
			return v1 > v2;
		}

		public bool GreaterEqual(int v1, int v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(int v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(int v1, int v2)
		{
			return v1 < v2;
		}

		public bool Smaller(int v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(int v1, int v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(int v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(int v1, int v2)
		{
			return v1 == v2;
		}

		public bool Equal(int v1, double v2)
		{
			return v1 == v2;
		}
		
		public int ReplaceInfinity(int val)
		{
			// Integers cannot be infinite or NaN, so nothing is replaced.
			return val;
		}

		public int Read( BinaryReader adsReader) 
		{
			return adsReader.ReadInt32();
		}

		public int[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			int[] val = new  int [count];
			for ( int i = 0; i < count; i++) 
			{
				// BinaryReader decodes each sample as 4 little-endian bytes.
				val[i] = adsReader.ReadInt32();
			}
			return val;
		}

		public int ReadInvers( BinaryReader adsReader) 
		{
			// This reads in the same byte order as Read.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, int value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter,  int[] values) 
		{
			for ( int i = 0; i <  values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public int FromAdsBuffer( byte[] buffer)
		{
			// The first 4 bytes are decoded in the machine's byte order, and a shorter array
			// throws ArgumentException.
			return System.BitConverter.ToInt32(buffer, 0);
		}

		public byte[] ToAdsBuffer( int value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 12 samples take 48 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
