/*
 * Implements sample comparison and ADS I/O for booleans stored one byte per value. ReadBitBlock
 * also decodes blocks packed eight samples to a byte. Comparisons treat true as 1 and false as 0.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	public struct boolSampleOperations : ISampleOperations<bool>
	{
		public static int SampleSize = 1;
		#region ISampleOperations<bool> Members

		public bool Greater(bool v1, bool v2)
		{
			// True counts as greater than false, so only (true, false) yields true.
			return (v1 & (!v2));
		}

		public bool Greater(bool v1, double v2)
		{
			// Mixed comparisons map true to 1.0 and false to 0.0. For example, Equal(true, 1.0) is
			// true.
			double a = v1 ? 1 : 0;
			return (a > v2);
		}

		public bool GreaterEqual(bool v1, bool v2)
		{
			// This returns false only when v1 is false and v2 is true.
			return (v1 | (!v2));
		}

		public bool GreaterEqual(bool v1, double v2)
		{
			double a = v1 ? 1 : 0;
			return a >= v2;
		}

		public bool Smaller(bool v1, bool v2)
		{
			return ((!v1) & v2);
		}

		public bool Smaller(bool v1, double v2)
		{
			double a = v1 ? 1 : 0;
			return a < v2;
		}

		public bool SmallerEqual(bool v1, bool v2)
		{
			return ((!v1) | v2);
		}

		public bool SmallerEqual(bool v1, double v2)
		{
			double a = v1 ? 1 : 0;
			return a <= v2;
		}

		public bool Equal(bool v1, bool v2)
		{
			return (!(v1 ^ v2));

		}

		public bool Equal(bool v1, double v2)
		{
			double a = v1 ? 1 : 0;
			return a == v2;
		}

		public bool  ReplaceInfinity(bool val)
		{
			return val;
		}

		public bool Read( BinaryReader adsReader) 
		{
			return adsReader.ReadBoolean();
		}

		public bool[] ReadBlock( BinaryReader adsReader, uint count) 
		{
			bool[] val = new bool[count];
			for ( int i = 0; i < count; i++) 
			{
				// ReadBoolean consumes one byte per sample, so 10 samples read 10 bytes.
				val[i] = adsReader.ReadBoolean();
			}
			return val;
		}

		public bool[] ReadBitBlock( BinaryReader adsReader, uint count) 
		{
			bool[] val = new bool[count];
			uint bytecount = count/8;
			// The count is rounded up to whole bytes. For example, 10 samples read 2 bytes, and 16
			// samples read exactly 2.
			if ((count % 8) != 0) bytecount ++;
			for ( int i = 0; i < bytecount; i++) 
			{
				byte data = adsReader.ReadByte();
				for (int j = 0; j < 8; j++) 
				{
					int idx =  i * 8 + j;
					if (idx >= count) 
					{
						// Bits beyond count in the final byte are ignored.
						break;
					}
					// Bits are taken lowest first. Byte 0x81 sets sample i*8 and sample i*8+7.
					val[idx] = ((data >> j) & 1) == 1;
				}
			}
			return val;
		}

		public bool ReadInvers( BinaryReader adsReader) 
		{
			return this.Read(adsReader);
		}

		public void Write( BinaryWriter adsWriter, bool value)
		{
			adsWriter.Write(value);
		}

		public void WriteBlock( BinaryWriter adsWriter, bool[] values) 
		{
			for ( int i = 0; i < values.Length; i++) 
			{
				adsWriter.Write( values[i]);
			}
		}

		public bool FromAdsBuffer( byte[] buffer)
		{
			return System.BitConverter.ToBoolean(buffer, 0);
		}

		public byte[] ToAdsBuffer( bool value)
		{
			return System.BitConverter.GetBytes( value);
		}

		public int GetSize( int samples)
		{
			// sizeof(bool) is 1 in C#, so this equals the sample count. It does not fit
			// ReadBitBlock's packed layout.
			return samples * sizeof ( bool);
		}

		#endregion
	}
}
