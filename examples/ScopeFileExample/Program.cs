using System;
using TwinCAT.Scope2.Communications;

namespace ScopeFileExample
{
	/// <summary>
	/// Builds a scope view with one chart, one y axis and two channels, saves it to the file named
	/// by the argument, loads it back and prints what was read.
	/// </summary>
	static class Program
	{
		static void Main(string[] args)
		{
			var axis = new ScopeYAxisSerializable();
			foreach (string symbol in new[] { "MAIN.fSine", "MAIN.nCounter" })
			{
				var channel = new ScopeChannelSerializable { Name = symbol };
				channel.Acquisition.SymbolName = symbol;
				axis.Channels.Add(channel);
			}
			var chart = new ScopeChartSerializable { Name = "Chart 1" };
			chart.YAxes.Add(axis);
			var view = new ScopeViewSerializable { Title = "Example scope" };
			view.Charts.Add(chart);

			ScopeXmlSerializer.WriteScope(view, args[0]);
			IScopeView loaded = ScopeXmlSerializer.ReadScope(args[0]);

			Console.WriteLine("Title: " + loaded.Title);
			foreach (IScopeChart loadedChart in loaded.Charts)
			{
				Console.WriteLine("Chart: " + loadedChart.Name);
				foreach (IScopeYAxis loadedAxis in loadedChart.YAxes)
					foreach (IScopeChannel loadedChannel in loadedAxis.Channels)
						Console.WriteLine("Channel: " + loadedChannel.Name);
			}
		}
	}
}
