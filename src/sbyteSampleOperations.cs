/*
 * Implements sample comparison and ADS I/O for signed bytes. Each sample is a single byte whose
 * bit pattern is reinterpreted between byte and sbyte when converting buffers.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System.IO;
	public struct sbyteSampleOperations : ISampleOperations<sbyte> 
	{
		public static int SampleSize = 1;
		#region ISampleOperations<sbyte> Members

		public bool Greater(sbyte v1, sbyte v2)
		{
			return v1 > v2;
		}

		public bool Greater(sbyte v1, double v2)
		{
			// The sbyte widens to double, so Smaller(-128, -127.5) is true.
			return v1 > v2;
		}

		public bool GreaterEqual(sbyte v1, sbyte v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(sbyte v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(sbyte v1, sbyte v2)
		{
			return v1 < v2;
		}

		public bool Smaller(sbyte v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(sbyte v1, sbyte v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(sbyte v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(sbyte v1, sbyte v2)
		{
			return v1 == v2;
		}

		public bool Equal(sbyte v1, double v2)
		{
			return v1 == v2;
		}

		public sbyte  ReplaceInfinity(sbyte val)
		{
			// Signed bytes have no infinity, so the value is unchanged.
			return val;
		}

		public sbyte Read( BinaryReader adsReader) 
		{
			return adsReader.ReadSByte();
		}

		public sbyte[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			sbyte[] val = new sbyte[count];
			for ( int i = 0; i < count; i++) 
			{
				val[i] = adsReader.ReadSByte();
			}
			return val;
		}

		public sbyte ReadInvers( BinaryReader adsReader) 
		{
			// A single byte has no order to invert.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, sbyte value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, sbyte[] values) 
		{
			for ( int i = 0; i < values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public sbyte FromAdsBuffer( byte[] buffer)
		{
			// In the default unchecked context, the cast keeps the bit pattern. For example, 0xFF
			// becomes -1 and 200 becomes -56.
			return (sbyte) buffer[0];
		}

		public byte[] ToAdsBuffer( sbyte value)
		{
			// The same reinterpretation runs the other way, so -1 is stored as 255.
			return new byte[] { (byte)value };
		}

		public int GetSize( int samples)
		{
			// Each sample is one byte, so 30 samples take 30 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
