/*
 * Checks the binary forms of the data file types. A config header with channel entries and a typed
 * data block are each written to a buffer and, where offered, a stream, then read back and
 * compared field by field. Further tests pin DataBlock equality and which sample types
 * SampleOperations supplies.
 */
using System.IO;
using System.Linq;
using TwinCAT.Ads;
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class DataFileTests
	{
		[Fact]
		public void ConfigHeaderWithChannelEntriesRoundTrips()
		{
			var header = new DataConfigFileHeader(2) { ConfigStart = 64, ConfigSize = 512 };
			header.ChannelInfos[0] = new DataConfigFileHeader.ChannelConfigInfo(1000, 2000, 1);
			header.ChannelInfos[1] = new DataConfigFileHeader.ChannelConfigInfo(3000, 4000, 2);

			byte[] buffer = header.ToBuffer();
			var stream = new MemoryStream();
			header.ToStream(stream);
			var read = new DataConfigFileHeader(new MemoryStream(buffer));

			// Sixty bytes for two channel entries pins the layout: adding or widening a field
			// changes this count, and the stream form must match the buffer byte for byte.
			Assert.Equal(60, buffer.Length);
			Assert.Equal(buffer, stream.ToArray());
			Assert.Equal(64, read.ConfigStart);
			Assert.Equal(512, read.ConfigSize);
			Assert.Equal(2, read.Channels);
			Assert.Equal(3000, read.ChannelInfos[1].ChannelStart);
			Assert.Equal(4000, read.ChannelInfos[1].ChannelSize);
			Assert.Equal(2, read.ChannelInfos[1].Handle);
		}

		[Fact]
		public void DataBlockFindsExtremesAndRoundTrips()
		{
			ISampleOperations<int> ops = SampleOperations.InitSampleOperations<int>();
			// Times run 1000, 1010 up to 1040 with values 5, -3, 9, -3, 9, so the minimum and the
			// maximum each occur twice.
			var points = new[] { 5, -3, 9, -3, 9 }.Select((value, i) => new DataPoint<int>(1000 + i * 10, value));
			var block = new DataBlock<int>(7, points, 1000, 50, 10, ops);

			byte[] buffer = block.ToAdsBuffer();
			var read = new DataBlock<int>(buffer, ops);
			AdsStream stream = block.ToAdsStream();
			// Rewound so that the BinaryReader in the last assert starts at the block header.
			stream.Position = 0;

			// The expected indexes 1 and 2 are the first occurrences of -3 and 9, so ties keep the
			// earliest sample.
			Assert.Equal(1, block.IndexOfMinValue);
			Assert.Equal(2, block.IndexOfMaxValue);
			// Each int sample takes 12 bytes after the header: five samples give HeaderSize plus
			// 60.
			Assert.Equal(DataBlock<int>.HeaderSize + 5 * 12, buffer.Length);
			Assert.Equal(7u, read.Index);
			Assert.Equal(1000, read.StartTime);
			Assert.Equal(50u, read.LengthTime);
			Assert.Equal(10u, read.SampleTime);
			Assert.Equal(1, read.IndexOfMinValue);
			Assert.Equal(2, read.IndexOfMaxValue);
			Assert.Equal(new[] { 5, -3, 9, -3, 9 }, read.Samples.Select(p => p.yValue));
			Assert.Equal(1040, read.Samples[4].xTime);
			Assert.Equal(read.Samples.Select(p => p.yValue), new DataBlock<int>(new BinaryReader(stream), ops).Samples.Select(p => p.yValue));
		}

		[Fact]
		public void DataBlocksAreEqualByIndex()
		{
			ISampleOperations<double> ops = SampleOperations.InitSampleOperations<double>();
			var block = new DataBlock<double>(3, new[] { new DataPoint<double>(0, 1.0) }, 0, 10, 10, ops);
			// Same index as block but different samples and start time; the asserts below show
			// that equality looks only at the index.
			var sameIndex = new DataBlock<double>(3, new DataPoint<double>[0], 50, 10, 10, ops);
			var otherIndex = new DataBlock<double>(4, new[] { new DataPoint<double>(0, 1.0) }, 0, 10, 10, ops);

			Assert.True(block == sameIndex);
			Assert.True(block != otherIndex);
			Assert.False(block.Equals(new DataBlock<float>(3, new DataPoint<float>[0], 0, 10, 10, SampleOperations.InitSampleOperations<float>())));
			Assert.False(block == null);
		}

		[Fact]
		public void SampleOperationsForUnlistedTypeIsNull()
		{
			// A type with no operations class gives null rather than throwing, so callers must
			// check the result.
			Assert.Null(SampleOperations.InitSampleOperations<char>());
			Assert.IsType<boolSampleOperations>(SampleOperations.InitSampleOperations<bool>());
			Assert.IsType<ushortSampleOperations>(SampleOperations.InitSampleOperations<ushort>());
		}
	}
}
