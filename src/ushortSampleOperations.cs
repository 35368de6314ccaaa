/*
 * Implements sample comparison and ADS I/O for 2-byte unsigned integers. ReadInvers is the one
 * inverse read in these types that reverses byte order, reading a big-endian value from the
 * stream. Everything else follows the pattern of the other integer types.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct ushortSampleOperations : ISampleOperations<ushort> 
	{
		public static int SampleSize = 2;
		#region ISampleOperations<ushort> Members

		public bool Greater(ushort v1, ushort v2)
		{
			return v1 > v2;
		}

		public bool Greater(ushort v1, double v2)
		{
			// The ushort widens exactly to double, so Greater(1, 0.5) is true.
			return v1 > v2;
		}

		public bool GreaterEqual(ushort v1, ushort v2)
		{
			return v1 >= v2;
		}

		public bool GreaterEqual(ushort v1, double v2)
		{
			return v1 >= v2;
		}

		public bool Smaller(ushort v1, ushort v2)
		{
			return v1 < v2;
		}

		public bool Smaller(ushort v1, double v2)
		{
			return v1 < v2;
		}

		public bool SmallerEqual(ushort v1, ushort v2)
		{
			return v1 <= v2;
		}

		public bool SmallerEqual(ushort v1, double v2)
		{
			return v1 <= v2;
		}

		public bool Equal(ushort v1, ushort v2)
		{
			return v1 == v2;
		}

		public bool Equal(ushort v1, double v2)
		{
			return v1 == v2;
		}

		public ushort  ReplaceInfinity(ushort val)
		{
			// There is no infinity for integers, so the value is returned unchanged.
			return val;
		}

		public ushort Read( BinaryReader adsReader) 
		{
			// BinaryReader reads the 2 bytes little-endian.
			return adsReader.ReadUInt16();
		}

		public ushort[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			ushort[] val = new ushort[count];
			for ( int i = 0; i < count; i++) 
			{
				val[i] = adsReader.ReadUInt16();
			}
			return val;
		}

		public ushort ReadInvers( BinaryReader adsReader) 
		{
			byte[] buffer = new byte[2];
			// The first byte read goes to index 1 and the second to index 0, which reverses their
			// order.
			for ( int i = buffer.Length-1; i >=0 ; i--)  
			{
				buffer[i] = adsReader.ReadByte();
			}
			// On a little-endian machine, stream bytes 0x12 then 0x34 give buffer {0x34, 0x12},
			// which decodes to 0x1234.
			return BitConverter.ToUInt16(buffer, 0);
		}

		public void Write( BinaryWriter adsWriter, ushort value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, ushort[] values) 
		{
			for ( int i = 0; i < values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public ushort FromAdsBuffer( byte[] buffer)
		{
			// The first 2 bytes are decoded in the machine's byte order, unlike ReadInvers.
			return System.BitConverter.ToUInt16(buffer, 0);
		}

		public byte[] ToAdsBuffer( ushort value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// For example, 50 samples take 100 bytes.
			return samples * SampleSize;
		}

		#endregion
	}
}
