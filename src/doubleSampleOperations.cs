/*
 * Implements sample comparison and ADS I/O for 8-byte doubles. There are no separate
 * double-argument overloads because the sample type is already double. Non-finite samples can be
 * replaced with zero.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct doubleSampleOperations : ISampleOperations<double> 
	{
		public static int SampleSize = 8;
		#region ISampleOperations<double> Members

		public bool Greater(double v1, double v2)
		{
			return v1 > v2;
		}

		public bool GreaterEqual(double v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(double v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(double v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(double v1, double v2)
		{
			// NaN compares unequal to everything, itself included, so Equal(NaN, NaN) is false.
			return v1 == v2;
		}

		public double ReplaceInfinity(double val)
		{
			// Both infinities and NaN become 0.0, so any later arithmetic stays finite.
			if (double.IsInfinity(val)) 
			{
				return 0.0;
			} else if (double.IsNaN(val)) 
			{
				return 0.0;
			}
			return val;
		}

		public double Read( BinaryReader adsReader) 
		{
			return adsReader.ReadDouble();
		}

		public double[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			double[] val = new double[count];
			for ( int i = 0; i < count; i++) 
			{
				val[i] = adsReader.ReadDouble();
			}
			return val;
		}

		public double ReadInvers( BinaryReader adsReader) 
		{
			// The bytes are read in the same order as Read, not reversed.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, double value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, double[] values) 
		{
			for ( int i = 0; i <  values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public double FromAdsBuffer( byte[] buffer)
		{
			// The first 8 bytes are decoded in the machine's byte order, and a shorter array
			// throws.
			return System.BitConverter.ToDouble(buffer, 0);
		}

		public byte[] ToAdsBuffer( double value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 10 samples take 80 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
