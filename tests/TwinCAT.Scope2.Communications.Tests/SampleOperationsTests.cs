/*
 * Checks every sample operations type for writing, reading, sizing, ADS buffer conversion and
 * comparing, both with values of its own type and with doubles. Separate tests cover clearing
 * infinity and NaN in floats, packed bits for bools, and the high-byte-first ushort read.
 */
using System;
using System.IO;
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class SampleOperationsTests
	{
		/// <summary>
		/// Writes, reads and compares two values, low below high, through one operations type.
		/// </summary>
		static void CheckOperations<T>(ISampleOperations<T> ops, T low, T high, int size)
		{
			var stream = new MemoryStream();
			var writer = new BinaryWriter(stream);
			ops.Write(writer, low);
			ops.WriteBlock(writer, new[] { high, low });
			// One Write plus a two-value WriteBlock must give GetSize(3) bytes, so a block adds no
			// header of its own.
			Assert.Equal(ops.GetSize(3), stream.Length);
			Assert.Equal(3 * size, ops.GetSize(3));
			stream.Position = 0;
			var reader = new BinaryReader(stream);
			Assert.Equal(low, ops.Read(reader));
			Assert.Equal(new[] { high, low }, ops.ReadBlock(reader, 2));
			Assert.Equal(size, ops.ToAdsBuffer(high).Length);
			Assert.Equal(high, ops.FromAdsBuffer(ops.ToAdsBuffer(high)));
			// Finite values pass through ReplaceInfinity unchanged.
			Assert.Equal(high, ops.ReplaceInfinity(high));

			double lowValue = Convert.ToDouble(low);
			double highValue = Convert.ToDouble(high);
			Assert.True(ops.Greater(high, low) && !ops.Greater(low, high) && !ops.Greater(low, low));
			Assert.True(ops.GreaterEqual(low, low) && !ops.GreaterEqual(low, high));
			Assert.True(ops.Smaller(low, high) && !ops.Smaller(high, low) && !ops.Smaller(low, low));
			Assert.True(ops.SmallerEqual(low, low) && !ops.SmallerEqual(high, low));
			Assert.True(ops.Equal(low, low) && !ops.Equal(low, high));
			Assert.True(ops.Greater(high, lowValue) && !ops.Greater(low, highValue));
			Assert.True(ops.GreaterEqual(high, highValue) && !ops.GreaterEqual(low, highValue));
			Assert.True(ops.Smaller(low, highValue) && !ops.Smaller(high, lowValue));
			Assert.True(ops.SmallerEqual(low, lowValue) && !ops.SmallerEqual(high, lowValue));
			Assert.True(ops.Equal(high, highValue) && !ops.Equal(low, highValue));
		}

		[Fact]
		public void IntegerOperationsReadWriteAndCompare()
		{
			CheckOperations(new sbyteSampleOperations(), (sbyte)-5, (sbyte)100, 1);
			CheckOperations(new byteSampleOperations(), (byte)5, (byte)200, 1);
			CheckOperations(new shortSampleOperations(), (short)-300, (short)3000, 2);
			CheckOperations(new ushortSampleOperations(), (ushort)300, (ushort)60000, 2);
			CheckOperations(new intSampleOperations(), -70000, 70000, 4);
			CheckOperations(new uintSampleOperations(), 70000u, 4000000000u, 4);
			CheckOperations(new longSampleOperations(), -5000000000L, 5000000000L, 8);
			CheckOperations(new ulongSampleOperations(), 5000000000UL, 9000000000000000000UL, 8);
		}

		[Fact]
		public void FloatingOperationsReplaceInfinity()
		{
			CheckOperations(new floatSampleOperations(), -1.5f, 2.25f, 4);
			CheckOperations(new doubleSampleOperations(), -1.5, 2.25, 8);
			var floats = new floatSampleOperations();
			var doubles = new doubleSampleOperations();

			// For float and double, positive or negative infinity and NaN all become zero.
			Assert.Equal(0f, floats.ReplaceInfinity(float.PositiveInfinity));
			Assert.Equal(0f, floats.ReplaceInfinity(float.NaN));
			Assert.Equal(0.0, doubles.ReplaceInfinity(double.NegativeInfinity));
			Assert.Equal(0.0, doubles.ReplaceInfinity(double.NaN));
		}

		[Fact]
		public void BoolOperationsCompareWithDoubles()
		{
			CheckOperations(new boolSampleOperations(), false, true, 1);
			var slim = new boolReadSlimSampleOperations();

			// true compares as 1 and false as 0 against a double, so true is greater than 0.5 and
			// false is not.
			Assert.True(slim.Greater(true, 0.5) && !slim.Greater(false, 0.5));
			Assert.True(slim.Equal(true, 1.0) && slim.Equal(false, true) == false);
			Assert.True(slim.SmallerEqual(false, 0.0) && slim.GreaterEqual(true, true));
		}

		[Fact]
		public void PackedBoolBlocksReadBitByBit()
		{
			// Bits are taken lowest first: 0x05 sets the first and third values, and 0x01 sets the
			// ninth. Nine values need only two bytes, so 0xFF is never read.
			var bytes = new byte[] { 0x05, 0x01, 0xFF };
			bool[] expected = { true, false, true, false, false, false, false, false, true };

			Assert.Equal(expected, new boolReadSlimSampleOperations().ReadBlock(new BinaryReader(new MemoryStream(bytes)), 9));
			Assert.Equal(expected, new boolSampleOperations().ReadBitBlock(new BinaryReader(new MemoryStream(bytes)), 9));
			// Sizes round up to whole bytes: 9 values need 2 bytes and 8 need 1.
			Assert.Equal(2, new boolReadSlimSampleOperations().GetSize(9));
			Assert.Equal(1, new boolReadSlimSampleOperations().GetSize(8));
		}

		[Fact]
		public void UshortReadInversReadsHighByteFirst()
		{
			var reader = new BinaryReader(new MemoryStream(new byte[] { 0x12, 0x34 }));

			// ReadInvers takes the first byte as the high byte, giving 0x1234, where
			// BinaryReader.ReadUInt16 would give 0x3412.
			Assert.Equal(0x1234, new ushortSampleOperations().ReadInvers(reader));
		}
	}
}
