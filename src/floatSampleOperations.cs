/*
 * Implements sample comparison and ADS I/O for 4-byte floats. The double overloads widen the float
 * before comparing. ReplaceInfinity maps non-finite samples to zero.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct floatSampleOperations : ISampleOperations<float> 
	{
		public static int SampleSize = 4;
		#region ISampleOperations<float> Members

		public bool Greater(float v1, float v2)
		{
			return v1 > v2;
		}

		public bool Greater(float v1, double v2)
		{
			// The float is widened exactly, so comparisons use the float's true value. Because of
			// that, Equal(0.1f, 0.1) is false, since 0.1f widens to about 0.10000000149.
			return v1 > v2;
		}

		public bool GreaterEqual(float v1, float v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(float v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(float v1, float v2)
		{
			return v1 < v2;
		}

		public bool Smaller(float v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(float v1, float v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(float v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(float v1, float v2)
		{
			return v1 == v2;
		}

		public bool Equal(float v1, double v2)
		{
			return v1 == v2;
		}

		public float ReplaceInfinity(float val)
		{
			if (float.IsInfinity(val)) 
			{
				// Positive and negative infinity both become 0.0F.
				return 0.0F;
			} else if (float.IsNaN(val)) 
			{
				// NaN also becomes 0.0F, because every comparison involving NaN is false.
				return 0.0F;
			}
			return val;
		}

		public float Read( BinaryReader adsReader) 
		{
			return adsReader.ReadSingle();
		}

		public float[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			float[] val = new float[count];
			for ( int i = 0; i < count; i++) 
			{
				// Each sample consumes 4 bytes, so a block of 5 reads 20 bytes.
				val[i] = adsReader.ReadSingle();
			}
			return val;
		}

		public float ReadInvers( BinaryReader adsReader) 
		{
			// The byte order is the same as Read.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, float value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, float[] values) 
		{
			for ( int i = 0; i <  values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public float FromAdsBuffer( byte[] buffer)
		{
			// At least 4 bytes are needed from index 0, or BitConverter throws.
			return System.BitConverter.ToSingle(buffer, 0);
		}

		public byte[] ToAdsBuffer( float value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 25 samples take 100 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
