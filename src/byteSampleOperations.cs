/*
 * Implements sample comparison and ADS I/O for unsigned bytes. Each sample is one raw byte, so
 * reads, writes and buffer conversion need no byte-order handling.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System.IO;
	public struct byteSampleOperations : ISampleOperations<byte> 
	{
		public static int SampleSize = 1;
		#region ISampleOperations<byte> Members

		public bool Greater(byte v1, byte v2)
		{
			return v1 > v2;
		}

		public bool Greater(byte v1, double v2)
		{
			// The byte is widened to double before comparing. For example, Greater(200, 199.5) is
			// true.
			return v1 > v2;
		}

		public bool GreaterEqual(byte v1, byte v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(byte v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(byte v1, byte v2)
		{
			return v1 < v2;
		}

		public bool Smaller(byte v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(byte v1, byte v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(byte v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(byte v1, byte v2)
		{
			return v1 == v2;
		}

		public bool Equal(byte v1, double v2)
		{
			return v1 == v2;
		}

		public byte  ReplaceInfinity(byte val)
		{
			// Integer samples have no infinity or NaN, so the value is returned unchanged.
			return val;
		}

		public byte Read( BinaryReader adsReader) 
		{
			return adsReader.ReadByte();
		}

		public byte[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			byte[] val = new byte[count];
			for ( int i = 0; i < count; i++) 
			{
				val[i] = adsReader.ReadByte();
			}
			return val;
		}

		public byte ReadInvers( BinaryReader adsReader) 
		{
			// A single byte has no byte order, so the inverse read is the same as Read.
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, byte value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, byte[] values) 
		{
			for ( int i = 0; i < values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public byte FromAdsBuffer( byte[] buffer)
		{
			// Only the first byte is used, and an empty array throws IndexOutOfRangeException.
			return buffer[0];
		}

		public byte[] ToAdsBuffer( byte value)
		{
			return new byte[] { value };
		}

		public int GetSize( int samples)
		{
			// For example, 64 samples take 64 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
