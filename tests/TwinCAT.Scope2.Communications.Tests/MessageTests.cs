/*
 * Round-trips the messages exchanged between the scope client and the server. Each test builds a
 * message, turns it into an ADS buffer, a byte array or a stream, and rebuilds it through the
 * matching constructor, then compares fields. Expected buffer lengths pin the fixed wire layouts.
 * One test hand-builds a buffer to check how fixed-length strings are read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using TwinCAT.Ads;
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class MessageTests
	{
		[Fact]
		public void ChannelDescriptionRoundTripsThroughAdsBuffer()
		{
			// Several arguments are true, so the asserts cannot tell which boolean position feeds
			// which flag; the two false arguments are never read back.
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

		[Fact]
		public void ConnectionMessagesRoundTrip()
		{
			// The start mode combines two flags, and the round trip must keep both of them.
			var write = new ConnectScopeWriteData(new ConnectScopeWriteData(RunMode.ClientStart | RunMode.TrigerStart, StopMode.ClientStop, @"C:\work", true, false, "5.1.2.3.1.1").ToAdsBuffer());
			var read = new ConnectScopeReadData(new ConnectScopeReadData(27001).ToAdsBuffer());
			// The check time is given in ScopeTimes units, so five seconds is 5 *
			// ScopeTimes.Second.
			var live = new ClientLiveCycleData(new ClientLiveCycleData(5 * ScopeTimes.Second, 3).ToAdsBuffer());
			var reconnect = new ReconnectClientData(new ReconnectClientData(27001, 27002).ToAdsBuffer());

			Assert.Equal(RunMode.ClientStart | RunMode.TrigerStart, write.StartMode);
			Assert.Equal(StopMode.ClientStop, write.StopMode);
			Assert.Equal(@"C:\work", write.ServerWorkFolder);
			Assert.True(write.StoreOnDisk);
			Assert.False(write.UseLocalServer);
			Assert.Equal("5.1.2.3.1.1", write.NetIDString);
			Assert.Equal(27001, read.ServerPort);
			Assert.Equal(5 * ScopeTimes.Second, live.CheckTime);
			Assert.Equal(3, live.MaxMissingCycles);
			Assert.Equal(27001, reconnect.OldPort);
			Assert.Equal(27002, reconnect.NewPort);
		}

		[Fact]
		public void ConnectScopeWriteDataReadsFixedLengthStringsFromFile()
		{
			// Layout: two 4-byte mode values, three one-byte flags at offsets 8 to 10, an 80-byte
			// folder field at offset 11, and a 23-byte net id field at offset 91, which makes 114
			// bytes.
			var buffer = new byte[8 + 3 + 80 + 23];
			BitConverter.GetBytes((uint)RunMode.ViewOnly).CopyTo(buffer, 0);
			BitConverter.GetBytes((uint)StopMode.AutoStop).CopyTo(buffer, 4);
			// All three flag bytes are set, so every flag reads true and the asserts do not depend
			// on which byte holds which flag.
			buffer[8] = 1;
			buffer[9] = 1;
			buffer[10] = 1;
			// Both strings are shorter than their fields, and the rest of each field stays zero,
			// so the reader has to stop at the first zero byte.
			Encoding.ASCII.GetBytes(@"D:\scope").CopyTo(buffer, 11);
			Encoding.ASCII.GetBytes("10.1.2.3.1.1").CopyTo(buffer, 11 + 80);

			var data = new ConnectScopeWriteData(buffer);

			Assert.Equal(RunMode.ViewOnly, data.StartMode);
			Assert.True(data.startServerFromFile);
			Assert.True(data.UseLocalServer);
			Assert.Equal(@"D:\scope", data.ServerWorkFolder);
			Assert.Equal("10.1.2.3.1.1", data.NetIDString);
		}

		[Fact]
		public void SetupMessagesRoundTrip()
		{
			// SendFrameTimes is compared with Assert.Equal below, so the round trip relies on its
			// value equality.
			var frameTimes = new SendFrameTimes(7, 10000, 100, 2000000, 5000000);
			var group = new SendGroupDescription(new SendGroupDescription(frameTimes).ToAdsBuffer());
			var display = new DisplayModeDescription(new DisplayModeDescription(123456, frameTimes).ToAdsBuffer());
			byte[] runBuffer = new RunModeDescription(ScopeTimes.Hour, new[] { new ChannelRecordTimes(1, 100, 10, 1000, true), new ChannelRecordTimes(2, 200, 20, 2000, false) }).ToAdsBuffer();
			var run = new RunModeDescription(runBuffer);

			Assert.Equal(frameTimes, group.SendFrameTimes);
			Assert.Equal(123456, display.DisplayStartTime);
			Assert.Equal(frameTimes, display.SendFrameTimes);
			// Seventy bytes holds the record length plus two channel entries; the channel count is
			// read back as 2.
			Assert.Equal(70, runBuffer.Length);
			Assert.Equal(ScopeTimes.Hour, run.RecordLength);
			Assert.Equal(2, run.ChannelCount);
			Assert.Equal(2, run.ChannelTimes[1].Handle);
			Assert.Equal(20, run.ChannelTimes[1].TargetNotificationSamples);
			Assert.Equal(2000, run.ChannelTimes[1].TargetSampleTime);
			Assert.True(run.ChannelTimes[0].UseTaskTime);
			Assert.False(run.ChannelTimes[1].UseTaskTime);
		}

		[Fact]
		public void ServerTraceLevelAndWorkfolder()
		{
			// The trace level goes out through ToBytes and comes back through the AdsStream
			// constructor.
			var level = new ServerTraceLevel(new AdsStream(new ServerTraceLevel(SourceLevels.Warning).ToBytes()));
			// The folder name contains a non-ASCII letter, which tests the text encoding.
			var folder = new ServerWorkfolder(new ServerWorkfolder("C:\\Daten\\Ä").ToAdsStream());

			Assert.Equal(SourceLevels.Warning, level.Level);
			Assert.Equal("C:\\Daten\\Ä", folder.Workfolder);
			// ToBytes is plain UTF-8 with no length prefix and no terminator: the ten characters
			// give eleven bytes, because Ä takes two bytes.
			Assert.Equal(Encoding.UTF8.GetBytes("C:\\Daten\\Ä"), folder.ToBytes());
		}

		[Fact]
		public void DisplayAndStatusMessagesRoundTrip()
		{
			var times = new ServerStatusTimes(100, 200, 300);
			var frameTimes = new SendFrameTimes(3, 1, 2, 3, 4);
			byte[] reqBuffer = new ReqDisplayFrame(1000, 2000, frameTimes, 4096, 9).ToAdsBuffer();
			var req = new ReqDisplayFrame(reqBuffer);
			byte[] resBuffer = new ResDisplayFrame(5, times, 1000, 2000, new byte[] { 1, 2, 3 }).ToAdsBuffer();
			var res = new ResDisplayFrame(resBuffer);
			var info = new DisplayInfoSet(new AdsStream(new DisplayInfoSet(6, times).ToAdsBuffer()));
			var status = new StatusNotificationSample(new StatusNotificationSample(ScopeServerState.RECORD, times).ToAdsBuffer());
			// The status sample is read back both from a byte array and from an AdsStream, one per
			// constructor.
			var statusFromStream = new StatusNotificationSample(new AdsStream(new StatusNotificationSample(ScopeServerState.RUN, times).ToAdsBuffer()));

			// The display frame request has a fixed size of 64 bytes.
			Assert.Equal(64, reqBuffer.Length);
			Assert.Equal(2000, req.EndTime);
			Assert.Equal(frameTimes, req.SendFrameTimes);
			Assert.Equal(4096, req.ReadBufferSize);
			Assert.Equal(9, req.ServerHandle);
			// The response carries three data bytes within its 51 bytes, and they must come back
			// unchanged.
			Assert.Equal(51, resBuffer.Length);
			Assert.Equal(5, res.Handle);
			Assert.Equal(times, res.ServerStatusTimes);
			Assert.Equal(2000, res.FrameEndTime);
			Assert.Equal(new byte[] { 1, 2, 3 }, res.DataBuffer);
			Assert.Equal(6, info.Handle);
			Assert.Equal(times, info.ServerStatusTimes);
			// ServerStatusTimes has its own buffer round trip and compares as a value.
			Assert.Equal(times, new ServerStatusTimes(times.ToAdsBuffer()));
			Assert.Equal(ScopeServerState.RECORD, status.state);
			Assert.Equal(times, status.Times);
			Assert.Equal(ScopeServerState.RUN, statusFromStream.state);
		}

		[Fact]
		public void TriggerMessagesRoundTrip()
		{
			var bindings = new BindTriggerGroupSettings(4, new[] { new BindSingleTriggerSettings(1, 11, TriggerReleaseOptions.RisingEdge, 0.5), new BindSingleTriggerSettings(2, 12, TriggerReleaseOptions.FallingEdge, -2.5) });
			byte[] bindBuffer = bindings.ToAdsBuffer();
			var group = new BindTriggerGroupSettings(bindBuffer);
			var single = new BindSingleTriggerSettings(new BindSingleTriggerSettings(3, 13, TriggerReleaseOptions.FallingEdge, 7).ToAdsBuffer());
			var header = new TriggerNotificationHeader(new TriggerNotificationHeader(4, new[] { new TriggerNotificationSample(1, 1000), new TriggerNotificationSample(2, 2000) }).ToAdsBuffer());
			var sample = new TriggerNotificationSample(new TriggerNotificationSample(5, 5000).ToAdsBuffer());
			var action = new TriggerActionTime(new TriggerActionTime(3000, TriggerEventAction.START_SUBSAVE).ToAdsBuffer());

			// Forty-eight bytes for a group holding two single triggers.
			Assert.Equal(48, bindBuffer.Length);
			Assert.Equal(4u, group.triggerGroupHandle);
			Assert.Equal(2, group.singleTriggerCount);
			Assert.Equal(12, group.singleSettings[1].serverChannelHandle);
			Assert.Equal(TriggerReleaseOptions.FallingEdge, group.singleSettings[1].releaseOption);
			Assert.Equal(-2.5, group.singleSettings[1].threshold);
			Assert.Equal(3u, single.singleTriggerHandle);
			Assert.Equal(7, single.threshold);
			Assert.Equal(4u, header.triggerGroupHandle);
			Assert.Equal(2, header.sampleCount);
			Assert.Equal(2u, header.triggerSamples[1].singleTriggerHandle);
			Assert.Equal(2000, header.triggerSamples[1].timeStamp);
			// GetBufferSize gives the header size for a sample count without building a header: 32
			// bytes for two samples.
			Assert.Equal(32, TriggerNotificationHeader.GetBufferSize(2));
			Assert.Equal(5000, sample.timeStamp);
			Assert.Equal(3000, action.actionTime);
			Assert.Equal(TriggerEventAction.START_SUBSAVE, action.action);
		}

		[Fact]
		public void AdditionalRecordOutputHandlesCountUp()
		{
			// Consecutive constructions get consecutive handles, starting at 1 or higher.
			var first = new AdditionalRecordOutput(100, 200, 300);
			var second = new AdditionalRecordOutput(400, 500, 600);

			// The handle is carried in the buffer and taken from it when reading, not assigned
			// anew.
			var read = new AdditionalRecordOutput(second.ToAdsBuffer());

			Assert.True(first.Handle >= 1);
			Assert.Equal(first.Handle + 1, second.Handle);
			Assert.Equal(second.Handle, read.Handle);
			Assert.Equal(400, read.StartTime);
			Assert.Equal(500, read.RecordLength);
			Assert.Equal(600, read.StopTime);
		}

		[Fact]
		public void SaveDataMessagesRoundTrip()
		{
			var stream = new MemoryStream();
			// The request writes exactly BufferSize bytes; the stream is rewound before the
			// reading constructor uses it.
			new SaveDataRequest(7, 3).ToStream(stream);
			stream.Position = 0;
			var request = new SaveDataRequest(stream);
			// With four data bytes the response is 20 bytes, and BufferSize must agree with the
			// length of ToBuffer.
			var sent = new SaveDataResponse(7, 10, 3, new byte[] { 9, 8, 7, 6 });
			byte[] buffer = sent.ToBuffer();
			var response = new SaveDataResponse(new MemoryStream(buffer));

			Assert.Equal(SaveDataRequest.BufferSize, stream.Length);
			Assert.Equal(7, request.ChannelHandle);
			Assert.Equal(3, request.Frame);
			Assert.Equal(20, sent.BufferSize);
			Assert.Equal(20, buffer.Length);
			Assert.Equal(7, response.ChannelHandle);
			Assert.Equal(10, response.FrameCount);
			Assert.Equal(3, response.Frame);
			Assert.Equal(4, response.DataSize);
			Assert.Equal(new byte[] { 9, 8, 7, 6 }, response.Data);
		}

		[Fact]
		public void ExecuteTargetProcessOrderFillsFixedBuffer()
		{
			// The buffer is fixed at 780 bytes. Three ints come first, then the three strings,
			// each ending in a zero: 15 + 7 + 3 gives 25, which is the value of the second int.
			// Every byte after offset 37 stays zero.
			byte[] buffer = new ExecuteTargetProcessOrder(@"C:\bin\run.exe", @"C:\bin", "-x").ToBuffer();

			Assert.Equal(780, buffer.Length);
			Assert.Equal(48, BitConverter.ToInt32(buffer, 0));
			Assert.Equal(25, BitConverter.ToInt32(buffer, 4));
			Assert.Equal(0, BitConverter.ToInt32(buffer, 8));
			Assert.Equal("C:\\bin\\run.exe\0C:\\bin\0-x\0", Encoding.ASCII.GetString(buffer, 12, 25));
			Assert.All(buffer.Skip(37), b => Assert.Equal(0, b));
		}
	}
}
