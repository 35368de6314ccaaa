// Stand-in for the ADS client library's streams, reader and writer: the ADS client library and
// the controller's ADS router are not used here.
using System.IO;
using System.Text;

namespace TwinCAT.Ads
{
	/// <summary>
	/// A fixed-size stream over one array; GetBuffer returns the whole array.
	/// </summary>
	public class AdsStream : MemoryStream
	{
		public AdsStream(int length)
			: this(new byte[length])
		{
		}

		public AdsStream(byte[] buffer)
			: base(buffer, 0, buffer.Length, true, true)
		{
		}
	}

	/// <summary>
	/// PLC strings hold one byte a character.
	/// </summary>
	internal static class PlcEncoding
	{
		internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
	}

	public class AdsBinaryReader : BinaryReader
	{
		public AdsBinaryReader(AdsStream stream)
			: base(stream)
		{
		}

		/// <summary>
		/// Reads exactly length bytes and returns the text before the first zero byte.
		/// </summary>
		public string ReadPlcString(int length)
		{
			byte[] bytes = ReadBytes(length);
			int end = System.Array.IndexOf(bytes, (byte)0);
			return PlcEncoding.Latin1.GetString(bytes, 0, end < 0 ? bytes.Length : end);
		}
	}

	public class AdsBinaryWriter : BinaryWriter
	{
		public AdsBinaryWriter(AdsStream stream)
			: base(stream)
		{
		}

		/// <summary>
		/// Writes exactly length bytes: the text, then zeros.
		/// </summary>
		public void WritePlcString(string value, int length)
		{
			byte[] bytes = new byte[length];
			PlcEncoding.Latin1.GetBytes(value, 0, System.Math.Min(value.Length, length), bytes, 0);
			Write(bytes);
		}
	}
}
