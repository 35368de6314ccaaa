/*
 * Implements sample comparison and ADS I/O for booleans. In ReadBlock and GetSize, each block is
 * packed eight samples to a byte, lowest bit first. Single values, WriteBlock and the buffer
 * conversions still use one byte per value.
 */
namespace TwinCAT.Scope2.Communications 
{
	using System;
	using System.IO;
	/// <summary>
	/// Handling a boolean sample in slim mode saves 8 samples into one byte.
	/// </summary>
	public struct boolReadSlimSampleOperations : ISampleOperations<bool>
	{
		/// <summary>
		/// This is the size of one unpacked value. Packed blocks use GetSize instead.
		/// </summary>
		public static int SampleSize = 1;
		#region ISampleOperations<bool> Members

		public bool Greater(bool v1, bool v2)
		{
			// True is treated as greater than false, so this returns true only for (true, false).
			return (v1 & (!v2));
		}

		public bool Greater(bool v1, double v2)
		{
			// A bool is compared against a double as 1 or 0, so for example Greater(true, 0.5) is
			// true.
			double a = v1 ? 1 : 0;
			return (a > v2);
		}

		public bool GreaterEqual(bool v1, bool v2)
		{
			// This is false only for (false, true).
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
			uint bytecount = count/8;
			// The count is rounded up to whole bytes. For example, 10 samples read 2 bytes.
			if ((count % 8) != 0) bytecount ++;
			for ( int i = 0; i < bytecount; i++) 
			{
				byte data = adsReader.ReadByte();
				for (int j = 0; j < 8; j++) 
				{
					int idx =  i * 8 + j;
					// Padding bits in the last byte are skipped. With count 10, only bits 0 and 1
					// of the second byte are used.
					if (idx >= count) 
					{
						break;
					}
					// Bit j of byte i is sample i*8+j. For example, byte 0x05 makes samples 0 and
					// 2 true.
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
				// This writes one byte per value, not packed bits, so its output is count bytes
				// long rather than GetSize(count).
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
			int size = samples / 8;
			// This matches ReadBlock's byte count: 17 samples give 2 + 1 = 3 bytes.
			if ( (samples % 8) > 0) size++;
			return size;
		}

		#endregion
	}
}
