// Stand-in for the ADS client library's symbol types: the ADS client library and the controller's
// ADS router, which reports these symbols, are not used here. The caller sets the values.
using System.Collections.Generic;

namespace TwinCAT.Ads
{
	/// <summary>
	/// The data type ids of the ADS protocol.
	/// </summary>
	public enum AdsDatatypeId
	{
		ADST_VOID = 0,
		ADST_INT16 = 2,
		ADST_INT32 = 3,
		ADST_REAL32 = 4,
		ADST_REAL64 = 5,
		ADST_INT8 = 16,
		ADST_UINT8 = 17,
		ADST_UINT16 = 18,
		ADST_UINT32 = 19,
		ADST_INT64 = 20,
		ADST_UINT64 = 21,
		ADST_STRING = 30,
		ADST_WSTRING = 31,
		ADST_REAL80 = 32,
		ADST_BIT = 33,
		ADST_MAXTYPES = 34,
		ADST_BIGTYPE = 65
	}

	public interface ITcAdsSymbol
	{
		string Comment { get; }
		AdsDatatypeId Datatype { get; }
		long IndexGroup { get; }
		long IndexOffset { get; }
		string Name { get; }
		int Size { get; }
		string Type { get; }
	}

	public interface ITcAdsSymbol2 : ITcAdsSymbol
	{
		int ContextMask { get; }
	}

	public interface ITcAdsSymbol3 : ITcAdsSymbol2
	{
		bool IsArray { get; }
		AdsDatatypeArrayInfo[] ArrayInfos { get; }
	}

	public class AdsDatatypeArrayInfo
	{
		public uint Elements { get; set; }
	}

	/// <summary>
	/// A symbol as the router reports it; SubSymbolCount and FirstSubSymbol come from SubSymbols.
	/// </summary>
	public class TcAdsSymbolInfo : ITcAdsSymbol3
	{
		public string Comment { get; set; }
		public AdsDatatypeId Datatype { get; set; }
		public long IndexGroup { get; set; }
		public long IndexOffset { get; set; }
		public string Name { get; set; }
		public string ShortName { get; set; }
		public int Size { get; set; }
		public string Type { get; set; }
		public int ContextMask { get; set; }
		public bool IsArray { get; set; }
		public AdsDatatypeArrayInfo[] ArrayInfos { get; set; }
		public List<TcAdsSymbolInfo> SubSymbols { get; } = new List<TcAdsSymbolInfo>();

		public int SubSymbolCount
		{
			get { return SubSymbols.Count; }
		}

		public TcAdsSymbolInfo FirstSubSymbol
		{
			get { return SubSymbols.Count > 0 ? SubSymbols[0] : null; }
		}
	}
}
