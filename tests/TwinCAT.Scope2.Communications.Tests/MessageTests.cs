using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class MessageTests
	{
		[Fact]
		public void ChannelDescriptionRoundTripsThroughAdsBuffer()
		{
			var sent = new ChannelDescription(851, Scope2DataType.REAL64, 8, 3, true, "MAIN.fValue", true, 4, false, true, false, true, 5);

			var read = new ChannelDescription(sent.ToAdsBuffer());

			Assert.Equal(851, read.TargetPort);
			Assert.Equal(Scope2DataType.REAL64, read.DataType);
			Assert.Equal(8u, read.VariableSize);
			Assert.Equal(3, read.FileHandle);
			Assert.True(read.SymbolBased);
			Assert.True(read.UseOversampling);
			Assert.Equal(4u, read.OversamplingRate);
			Assert.True(read.UseOversamplingSymbol);
			Assert.Equal("MAIN.fValue", read.AdsSymbolName);
			Assert.True(read.UseTaskSampleTime);
			Assert.Equal(5, read.ContextMask);
			Assert.True(read.UseTaskContext);
		}
	}
}
