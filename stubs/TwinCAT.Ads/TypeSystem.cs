// Stand-in for the ADS client library's type system: the ADS client library and the controller's
// ADS router, which reports these symbols, are not used here. The caller sets the values.
using System.Collections.Generic;

namespace TwinCAT.TypeSystem
{
	public enum DataTypeCategory
	{
		Primitive,
		Array,
		Reference
	}

	public interface IDataType
	{
		bool IsPointer { get; }
	}

	public interface ISymbol
	{
		IDataType DataType { get; }
		long IndexGroup { get; }
		long IndexOffset { get; }
		string InstancePath { get; }
		string InstanceName { get; }
		int Size { get; }
		string TypeName { get; }
		DataTypeCategory Category { get; }
		IList<ISymbol> SubSymbols { get; }
	}
}

namespace TwinCAT.Ads.TypeSystem
{
	using TwinCAT.TypeSystem;

	public class DataType : IDataType
	{
		public AdsDatatypeId DataTypeId { get; set; }
		public bool IsPointer { get; set; }
	}

	public class Symbol : ISymbol
	{
		public IDataType DataType { get; set; }
		public long IndexGroup { get; set; }
		public long IndexOffset { get; set; }
		public string InstancePath { get; set; }
		public string InstanceName { get; set; }
		public int Size { get; set; }
		public string TypeName { get; set; }
		public DataTypeCategory Category { get; set; }
		public IList<ISymbol> SubSymbols { get; } = new List<ISymbol>();
		public string Comment { get; set; }
		public int ContextMask { get; set; }
		public bool IsPersistent { get; set; }
		public bool IsReadOnly { get; set; }
		public bool IsBitMapping { get; set; }
	}
}
