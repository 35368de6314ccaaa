/*
 * Implements sample comparison and ADS I/O for 8-byte unsigned integers. Comparisons against
 * double widen the ulong, which rounds values above 2^53. Reads and writes use the reader's byte
 * order unchanged.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct ulongSampleOperations : ISampleOperations<ulong> 
	{
		public static int SampleSize = 8;
		#region ISampleOperations<ulong> Members

		public bool Greater(ulong v1, ulong v2)
		{
			return v1 > v2;
		}

		public bool Greater(ulong v1, double v2)
		{
			// The conversion can round. ulong.MaxValue becomes 2^64, so Equal(ulong.MaxValue,
			// 18446744073709551616.0) is true.
			return v1 > v2;
		}

		public bool GreaterEqual(ulong v1, ulong v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(ulong v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(ulong v1, ulong v2)
		{
			return v1 < v2;
		}

		public bool Smaller(ulong v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(ulong v1, ulong v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(ulong v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(ulong v1, ulong v2)
		{
			return v1 == v2;
		}

		public bool Equal(ulong v1, double v2)
		{
			return v1 == v2;
		}
		public ulong ReplaceInfinity(ulong val)
		{
			// The value is returned unchanged.
			return val;
		}

		public ulong Read( BinaryReader adsReader) 
		{
			return adsReader.ReadUInt64();
		}

		public ulong[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			ulong[] val = new  ulong [count];
			for ( int i = 0; i < count; i++) 
			{
				// Each sample consumes 8 bytes.
				val[i] = adsReader.ReadUInt64();
			}
			return val;
		}

		public ulong ReadInvers( BinaryReader adsReader) 
		{
			// There is no byte reversal, so this is identical to Read.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, ulong value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter,  ulong[] values) 
		{
			for ( int i = 0; i <  values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public ulong FromAdsBuffer( byte[] buffer)
		{
			// At least 8 bytes are required from index 0.
			return System.BitConverter.ToUInt64(buffer, 0);
		}

		public byte[] ToAdsBuffer( ulong value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 3 samples take 24 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
