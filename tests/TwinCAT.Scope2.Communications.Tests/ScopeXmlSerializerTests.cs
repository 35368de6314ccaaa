/*
 * Tests the XML save and load of scope views. BuildView fills one of each nested part, and
 * AssertSameView checks them after a round trip through a file, a stream or a string. Other tests
 * edit the saved text to older versions, which must be upgraded, and to an unknown version or one
 * with a DTD, which must be refused.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	/// <summary>
	/// ReadScope uses one fixed temp file, so every test that reads a scope stays in this class,
	/// whose tests xunit runs one after another.
	/// </summary>
	public class ScopeXmlSerializerTests
	{
		/// <summary>
		/// The channel names come from the enum text, so the XML holds the DataType tags UINT8 and
		/// UINT16 that the upgrade tests replace.
		/// </summary>
		static ScopeViewSerializable BuildView()
		{
			var view = new ScopeViewSerializable { Title = "Machine", SortPriority = 2 };
			var chart = new ScopeChartSerializable { Name = "Drives" };
			var axis = new ScopeYAxisSerializable { Name = "Speed" };
			chart.Style.Legend = true;
			axis.Style.ScaleFactor = 2.5f;
			foreach (var type in new[] { Scope2DataType.UINT8, Scope2DataType.UINT16 })
			{
				var channel = new ScopeChannelSerializable { Name = "MAIN.n" + type };
				channel.Acquisition.SymbolName = "MAIN.n" + type;
				channel.Acquisition.DataType = type;
				channel.Acquisition.VariableSize = 4;
				channel.Acquisition.SampleTime = 2500;
				channel.Style.ColorValue = 0x123456;
				axis.Channels.Add(channel);
			}
			chart.YAxes.Add(axis);
			var cursor = new ScopeCursorSerializable();
			cursor.Style.Name = "Cursor 1";
			chart.CursorModule.Cursors.Add(cursor);
			view.Charts.Add(chart);

			var group = new ScopeTriggerGroupSerializable { Title = "Overload", TriggerAction = TriggerEventAction.EXECUTE_REPORT };
			group.TriggerSets.Add(new ScopeTriggerSingleSetSerializable { Name = "Limit", Threshold = 1.5 });
			group.ReportSettings = new ExecuteReportSettings { ReportFormat = ReportFormat.EXCEL };
			group.ReportSettings.ReportDefinition.ReportName = "Daily";
			view.TriggerModule.TriggerGroups.Add(group);
			return view;
		}

		static void AssertSameView(IScopeView loaded)
		{
			var view = (ScopeViewSerializable)loaded;
			Assert.Equal("Machine", view.Title);
			Assert.Equal(2, view.SortPriority);
			// After loading, the version is always ActualVersion, even when an older one was
			// stored.
			Assert.Equal(ScopeXmlSerializer.ActualVersion, view.Version);
			var chart = Assert.Single(view.Charts);
			Assert.Equal("Drives", chart.Name);
			var axis = Assert.Single(chart.YAxes);
			Assert.Equal("Speed", axis.Name);
			Assert.True(chart.Style.Legend);
			Assert.Equal(2.5f, axis.Style.ScaleFactor);
			Assert.Equal(2, axis.Channels.Count);
			Assert.Equal("MAIN.nUINT16", axis.Channels[1].Acquisition.SymbolName);
			Assert.Equal(Scope2DataType.UINT16, axis.Channels[1].Acquisition.DataType);
			Assert.Equal(2500u, axis.Channels[1].Acquisition.SampleTime);
			Assert.Equal(0x123456, axis.Channels[1].Style.ColorValue);
			Assert.Equal("Cursor 1", Assert.Single(chart.CursorModule.Cursors).Style.Name);
			var group = Assert.Single(view.TriggerModule.TriggerGroups);
			Assert.Equal(TriggerEventAction.EXECUTE_REPORT, group.TriggerAction);
			Assert.Equal(1.5, Assert.Single(group.TriggerSets).Threshold);
			Assert.Equal(ReportFormat.EXCEL, group.ReportSettings.ReportFormat);
			Assert.Equal("Daily", group.ReportSettings.ReportDefinition.ReportName);
		}

		static IScopeView ReadText(string xml)
		{
			using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
				return ScopeXmlSerializer.ReadScope(stream);
		}

		[Fact]
		public void SaveToNewFileOrOverALongerOneAndLoadKeepsTheView()
		{
			// A fresh name on each run keeps separate runs from sharing a file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sv2");
			try
			{
				ScopeXmlSerializer.WriteScope(BuildView(), file);
				AssertSameView(ScopeXmlSerializer.ReadScope(file));

				// This overwrites the file with longer content; if writing did not truncate, the
				// tail would remain after the XML and the second read would fail.
				File.WriteAllText(file, new string(' ', 100000) + "<tail/>");
				ScopeXmlSerializer.WriteScope(BuildView(), file);
				AssertSameView(ScopeXmlSerializer.ReadScope(file));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void StreamAndStringFormsRoundTrip()
		{
			var stream = new MemoryStream();
			ScopeXmlSerializer.WriteScope(BuildView(), stream);
			stream.Position = 0;
			AssertSameView(ScopeXmlSerializer.ReadScope(stream));

			AssertSameView(ScopeXmlSerializer.ReadScopeFromString(ScopeXmlSerializer.WriteScopeToString(BuildView())));
		}

		[Fact]
		public void Version1000IsUpgraded()
		{
			string xml = ScopeXmlSerializer.WriteScopeToString(BuildView())
				.Replace("<Version>1.0.0.3</Version>", "<Version>1.0.0.0</Version>")
				.Replace("<ChartType>XT</ChartType>", "<ChartType>ROLL</ChartType>")
				.Replace("<DataType>UINT8</DataType>", "<DataType>ADST_BIGTYPE</DataType>")
				.Replace("<DataType>UINT16</DataType>", "<DataType>ADST_REAL64</DataType>");

			var view = (ScopeViewSerializable)ReadText(xml);

			var chart = view.Charts[0];
			Assert.Equal(ScopeXmlSerializer.ActualVersion, view.Version);
			Assert.Equal(scopeDisplayModes.XT, chart.ChartType);
			// After the upgrade, ADST_BIGTYPE becomes INT32, ADST_REAL64 becomes REAL64, and ROLL
			// becomes XT.
			Assert.Equal(Scope2DataType.INT32, chart.YAxes[0].Channels[0].Acquisition.DataType);
			Assert.Equal(Scope2DataType.REAL64, chart.YAxes[0].Channels[1].Acquisition.DataType);
			// Only the three buttons are masked, so other flags left by the upgrade do not affect
			// the check.
			Assert.Equal(ButtonsEnabled.PanXYButton | ButtonsEnabled.ZoomXYButton | ButtonsEnabled.ZoomOutMaxButton,
				chart.Style.EnabledButtons & (ButtonsEnabled.PanXYButton | ButtonsEnabled.ZoomXYButton | ButtonsEnabled.ZoomOutMaxButton));
		}

		[Theory]
		[InlineData("1.0.0.1")]
		[InlineData("1.0.0.2")]
		public void LaterOldVersionsConvertDataTypesAndButtons(string version)
		{
			string xml = ScopeXmlSerializer.WriteScopeToString(BuildView())
				.Replace("<Version>1.0.0.3</Version>", "<Version>" + version + "</Version>")
				.Replace("<DataType>UINT8</DataType>", "<DataType>ADST_INT16</DataType>");

			var chart = ((ScopeViewSerializable)ReadText(xml)).Charts[0];

			Assert.Equal(Scope2DataType.INT16, chart.YAxes[0].Channels[0].Acquisition.DataType);
			Assert.True(chart.Style.EnabledButtons.HasFlag(ButtonsEnabled.ZoomOutMaxButton));
		}

		[Fact]
		public void UnknownVersionIsRefused()
		{
			string xml = ScopeXmlSerializer.WriteScopeToString(BuildView())
				.Replace("<Version>1.0.0.3</Version>", "<Version>2.0.0.0</Version>");

			// An unknown version throws ApplicationException with this fixed message, not an XML
			// error.
			var error = Assert.Throws<ApplicationException>(() => ReadText(xml));

			Assert.Equal("The file is not a valid scope file.", error.Message);
			// The DOCTYPE goes right after the XML declaration. The stream reader throws
			// XmlException directly, while ReadScopeFromString wraps it in
			// InvalidOperationException.
			string withDtd = xml.Replace("?>", "?><!DOCTYPE ScopeViewSerializable [<!ENTITY a \"x\">]>");
			Assert.Throws<XmlException>(() => ReadText(withDtd));
			Assert.IsType<XmlException>(Assert.Throws<InvalidOperationException>(() => ScopeXmlSerializer.ReadScopeFromString(withDtd)).InnerException);
		}
	}
}
