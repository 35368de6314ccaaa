/*
 * Exercises the symbol descriptions that feed channel acquisition. It covers TargetSymbolInfo and
 * SymbolAcquisitionInfo built from router symbols, type-system symbols and copies, the XML text
 * round trip of their collections, DataTypeConverter's mapping between ADS and Scope2 types, and
 * ScopeChannelAcquisitionSerializable built from a symbol. Two fixtures are shared: ArraySymbol, a
 * six-element INT16 array target, and PlainSymbol, which lacks a context mask. Each fact builds
 * its own inputs, so the tests share no state and need no order.
 */
using System;
using System.Xml;
using TwinCAT.Ads;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class SymbolTests
	{
		/// <summary>
		/// A symbol that offers no context mask.
		/// </summary>
		class PlainSymbol : ITcAdsSymbol
		{
			/// <summary>
			/// Only ITcAdsSymbol's members, as plain auto-properties, so a constructor sees exactly
			/// what a test sets and nothing else.
			/// </summary>
			public string Comment { get; set; }
			public AdsDatatypeId Datatype { get; set; }
			public long IndexGroup { get; set; }
			public long IndexOffset { get; set; }
			public string Name { get; set; }
			public int Size { get; set; }
			public string Type { get; set; }
		}

		static TargetSymbolInfo ArraySymbol()
		{
			// The 12 bytes fit bounds 2..7, that is 7 - 2 + 1 = 6 INT16 elements of 2 bytes;
			// ContextMask 2 is the value later tests expect to survive each conversion.
			var source = new TcAdsSymbolInfo { Name = "MAIN.aValues", Type = "ARRAY [2..7] OF INT", Datatype = AdsDatatypeId.ADST_INT16, Size = 12, IndexGroup = 0x4020, IndexOffset = 8, Comment = "values", ContextMask = 2 };
			return new TargetSymbolInfo(source, AmsNetId.Local, 851, ConnectionType.Symobl, 0);
		}

		[Fact]
		public void SymbolCollectionsRoundTripAsXmlText()
		{
			// Target collection to XML text, read back, turned into an acquisition collection,
			// then to XML text and read back again, so both serializers and the conversion between
			// them are checked in one chain.
			var targets = new TargetSymbolInfoCollection(new[] { ArraySymbol() });

			var readTargets = new TargetSymbolInfoCollection(targets.ToXmlString());
			var symbols = new SymbolAcquisitionInfoCollection(readTargets);
			var readSymbols = new SymbolAcquisitionInfoCollection(symbols.ToXmlString());

			TargetSymbolInfo target = Assert.Single(readTargets.SymbolInfos);
			Assert.Equal("MAIN.aValues", target.Name);
			// AmsNetId.Local from ArraySymbol is expected to come back in this text form.
			Assert.Equal("127.0.0.1.1.1", target.NetId);
			Assert.Equal(ConnectionType.Symobl, target.ConnectType);
			SymbolAcquisitionInfo symbol = Assert.Single(readSymbols.SymbolInfos);
			Assert.Equal("MAIN.aValues", symbol.ShortName);
			Assert.Equal(0x4020, symbol.IndexGroup);
			Assert.Equal(851, symbol.Port);
			Assert.Equal(2, symbol.ContextMask);
			// ArrayLength is checked on a copy of the deserialized symbol, which must give 6 for
			// bounds 2..7.
			Assert.Equal(6, new SymbolAcquisitionInfo(symbol).ArrayLength);
		}

		[Fact]
		public void NullEmptyAndForeignXmlText()
		{
			// Null collections serialize to an empty string, while empty text, a foreign root
			// element or the other collection's XML all deserialize to null.
			Assert.Equal("", TargetSymbolInfoCollection.SerializeToXmlString(null));
			Assert.Equal("", SymbolAcquisitionInfoCollection.SerializeToXmlString(null));
			Assert.Null(TargetSymbolInfoCollection.DeserializeFromXmlString(""));
			Assert.Null(SymbolAcquisitionInfoCollection.DeserializeFromXmlString(""));
			Assert.Null(TargetSymbolInfoCollection.DeserializeFromXmlString("<Other />"));
			Assert.Null(SymbolAcquisitionInfoCollection.DeserializeFromXmlString(new TargetSymbolInfoCollection().ToXmlString()));
			// Unlike the cases above, a DOCTYPE declaring an entity is not turned into null but
			// raises XmlException.
			Assert.Throws<XmlException>(() => SymbolAcquisitionInfoCollection.DeserializeFromXmlString("<!DOCTYPE SymbolAcquisitionInfoCollection [<!ENTITY a \"x\">]><SymbolAcquisitionInfoCollection />"));
		}

		[Fact]
		public void FromTypeSystemSymbol()
		{
			// Name comes from InstancePath and ShortName from InstanceName; the three sub-symbols
			// added below back the expected ArrayLength of 3.
			var symbol = new Symbol { DataType = new DataType { DataTypeId = AdsDatatypeId.ADST_REAL32 }, InstancePath = "MAIN.st.aReal", InstanceName = "aReal", TypeName = "ARRAY [0..2] OF REAL", Size = 12, Category = DataTypeCategory.Array, Comment = "reals", ContextMask = 3, IsReadOnly = true };
			for (int i = 0; i < 3; i++)
				symbol.SubSymbols.Add(new Symbol());

			var info = new SymbolAcquisitionInfo(symbol);

			Assert.Equal(Scope2DataType.REAL32, info.Scope2Datatype);
			Assert.Equal("MAIN.st.aReal", info.Name);
			Assert.Equal("aReal", info.ShortName);
			Assert.True(info.IsArray);
			Assert.Equal(3, info.ArrayLength);
			Assert.Equal("reals", info.Comment);
			Assert.Equal(3, info.ContextMask);
			Assert.True(info.IsReadOnly);
		}

		[Fact]
		public void FromTypeSystemReferenceWithNetId()
		{
			// Category Reference together with DataType.IsPointer is expected to set both
			// IsReference and IsPointer on the result.
			var symbol = new Symbol { DataType = new DataType { DataTypeId = AdsDatatypeId.ADST_INT32, IsPointer = true }, InstancePath = "MAIN.refValue", TypeName = "REFERENCE TO DINT", Size = 4, Category = DataTypeCategory.Reference };

			var info = new SymbolAcquisitionInfo(symbol, AmsNetId.Local, 852);
			// The copy must keep NetId, Port and the mapped Scope2 type from the original.
			var copy = new SymbolAcquisitionInfo(info);

			Assert.Equal(Scope2DataType.INT32, info.Scope2Datatype);
			Assert.Equal("127.0.0.1.1.1", info.NetId);
			Assert.Equal(852, info.Port);
			Assert.True(info.IsReference);
			Assert.True(info.IsPointer);
			Assert.False(info.IsArray);
			Assert.Equal(Scope2DataType.INT32, copy.Scope2Datatype);
			Assert.Equal("127.0.0.1.1.1", copy.NetId);
			Assert.Equal(852, copy.Port);
		}

		[Fact]
		public void CopyMapsBigTypeBySizeAndFindsArrays()
		{
			// Five cases for the copy constructor: BIGTYPE of 4 and 3 bytes, sub-symbols that do
			// and do not fill Size, and a type name without array bounds.
			var bigType = new SymbolAcquisitionInfo { Datatype = AdsDatatypeId.ADST_BIGTYPE, Size = 4, Type = "ST_Flags" };
			var oddBigType = new SymbolAcquisitionInfo { Datatype = AdsDatatypeId.ADST_BIGTYPE, Size = 3, Type = "ST_Three" };
			var filled = new SymbolAcquisitionInfo { Datatype = AdsDatatypeId.ADST_INT16, Size = 10, SubSymbolCount = 5, Type = "T_Values" };
			var notFilled = new SymbolAcquisitionInfo { Datatype = AdsDatatypeId.ADST_INT16, Size = 12, SubSymbolCount = 5, Type = "T_Values", ArrayLength = 9 };
			var named = new SymbolAcquisitionInfo { Datatype = AdsDatatypeId.ADST_INT32, Size = 16, Type = "TYPE_ARR" };

			// A 4-byte BIGTYPE is expected to map to UINT32, while 3 bytes have no matching type
			// and give VOID.
			Assert.Equal(Scope2DataType.UINT32, new SymbolAcquisitionInfo(bigType).Scope2Datatype);
			Assert.Equal(Scope2DataType.VOID, new SymbolAcquisitionInfo(oddBigType).Scope2Datatype);
			// Five 2-byte INT16 sub-symbols fill Size 10, so the copy reports an array of 5; with
			// Size 12 they do not, and the copy reports no array and length 0, dropping the
			// ArrayLength 9 that was set.
			Assert.Equal(5, new SymbolAcquisitionInfo(filled).ArrayLength);
			Assert.Equal(5, new SymbolAcquisitionInfo(filled).SubSymbolCount);
			Assert.False(new SymbolAcquisitionInfo(notFilled).IsArray);
			Assert.Equal(0, new SymbolAcquisitionInfo(notFilled).ArrayLength);
			// TYPE_ARR is expected to count as an array although no length is known, so
			// ArrayLength stays 0.
			Assert.True(new SymbolAcquisitionInfo(named).IsArray);
			Assert.Equal(0, new SymbolAcquisitionInfo(named).ArrayLength);
		}

		[Fact]
		public void FromRouterSymbolFollowsFirstSubSymbolsAndArrayInfos()
		{
			var inner = new TcAdsSymbolInfo { Datatype = AdsDatatypeId.ADST_BIGTYPE, Size = 8 };
			inner.SubSymbols.Add(new TcAdsSymbolInfo { Datatype = AdsDatatypeId.ADST_INT16, Size = 2 });
			var matrix = new TcAdsSymbolInfo { Name = "MAIN.aMatrix", Type = "ARRAY [0..2,0..3] OF INT", Datatype = AdsDatatypeId.ADST_BIGTYPE, Size = 24, IsArray = true, ContextMask = 1,
				ArrayInfos = new[] { new AdsDatatypeArrayInfo { Elements = 3 }, new AdsDatatypeArrayInfo { Elements = 4 } } };
			matrix.SubSymbols.Add(inner);

			var info = new SymbolAcquisitionInfo(matrix);

			// The matrix is BIGTYPE, its first sub-symbol is BIGTYPE too, and that one's first
			// sub-symbol is INT16, which is the type expected.
			Assert.Equal(Scope2DataType.INT16, info.Scope2Datatype);
			Assert.True(info.IsArray);
			// The two ArrayInfos multiply out: 3 × 4 = 12 elements.
			Assert.Equal(12, info.ArrayLength);
			Assert.Equal(1, info.ContextMask);
			// A BIGTYPE of 8 bytes with no sub-symbols maps by size to UINT64.
			Assert.Equal(Scope2DataType.UINT64, new SymbolAcquisitionInfo(new TcAdsSymbolInfo { Datatype = AdsDatatypeId.ADST_BIGTYPE, Size = 8, Type = "ST_Pair" }).Scope2Datatype);
		}

		[Fact]
		public void FromRouterSymbolReadsBoundsFromTheTypeName()
		{
			// No sub-symbols or ArrayInfos are given, so the expected six elements can only come
			// from the bounds 2..7 in Type.
			var info = new SymbolAcquisitionInfo(new TcAdsSymbolInfo { Type = "ARRAY [2..7] OF INT", Datatype = AdsDatatypeId.ADST_INT16, Size = 12 });

			Assert.True(info.IsArray);
			Assert.Equal(6, info.ArrayLength);
			Assert.Equal(Scope2DataType.INT16, new SymbolAcquisitionInfo(info).Scope2Datatype);
		}

		[Fact]
		public void FromAdsSymbolWithNetId()
		{
			var info = new SymbolAcquisitionInfo(ArraySymbol(), AmsNetId.Local, 853);
			var plain = new SymbolAcquisitionInfo(new PlainSymbol { Type = "BOOL", Datatype = AdsDatatypeId.ADST_BIT, Size = 1 }, AmsNetId.Local, 853);

			Assert.Equal(Scope2DataType.INT16, info.Scope2Datatype);
			Assert.Equal("127.0.0.1.1.1", info.NetId);
			Assert.Equal(853, info.Port);
			Assert.Equal(2, info.ContextMask);
			Assert.True(info.IsArray);
			Assert.Equal(6, info.ArrayLength);
			// PlainSymbol carries no context mask, so -1 is expected, and BOOL gives no array.
			Assert.Equal(-1, plain.ContextMask);
			Assert.False(plain.IsArray);
		}

		[Fact]
		public void FromTargetSymbolTakesRawFields()
		{
			var info = new SymbolAcquisitionInfo(ArraySymbol());

			Assert.Equal("MAIN.aValues", info.ShortName);
			Assert.Equal(AdsDatatypeId.ADST_INT16, info.Datatype);
			Assert.Equal("values", info.Comment);
			Assert.Equal(ConnectionType.Symobl, info.ConnectType);
			// Datatype, Comment and ConnectType are copied as they stand, but Scope2Datatype stays
			// VOID in this conversion even for INT16.
			Assert.Equal(Scope2DataType.VOID, info.Scope2Datatype);
		}

		[Fact]
		public void TargetSymbolTakesContextMaskOnlyFromSymbol2()
		{
			var plain = new TargetSymbolInfo(new PlainSymbol { Name = "MAIN.b", Type = "BOOL", Datatype = AdsDatatypeId.ADST_BIT, Size = 1 }, AmsNetId.Local, 851, 3);

			// The last constructor argument becomes SubSymbolCount, and leaving out the connection
			// type gives Default.
			Assert.Equal(-1, plain.ContextMask);
			Assert.Equal(3, plain.SubSymbolCount);
			Assert.Equal(ConnectionType.Default, plain.ConnectType);
			Assert.Equal(2, ArraySymbol().ContextMask);
		}

		[Fact]
		public void DataTypeConverterMapsBothWays()
		{
			foreach (Scope2DataType type in Enum.GetValues(typeof(Scope2DataType)))
			{
				// BIT_ARRAY_8 is skipped because it maps to ADST_UINT8, as asserted below, which
				// is not expected to map back to BIT_ARRAY_8.
				if (type != Scope2DataType.BIT_ARRAY_8)
					Assert.Equal(type, DataTypeConverter.AdsToScope2Datatype(DataTypeConverter.Scope2ToAdsDatatype(type)));
			}
			Assert.Equal(AdsDatatypeId.ADST_UINT8, DataTypeConverter.Scope2ToAdsDatatype(Scope2DataType.BIT_ARRAY_8));
			Assert.Equal(Scope2DataType.VOID, DataTypeConverter.AdsToScope2Datatype(AdsDatatypeId.ADST_STRING));
			Assert.Equal(Scope2DataType.VOID, DataTypeConverter.AdsToScope2Datatype(AdsDatatypeId.ADST_BIGTYPE));
		}

		[Fact]
		public void ChannelAcquisitionFromSymbolWithOversampling()
		{
			var symbol = new SymbolAcquisitionInfo { Name = "MAIN.fValue[T4]", Scope2Datatype = Scope2DataType.REAL64, Size = 8, IndexGroup = 0x4020, Comment = "value", ContextMask = 2 };

			// The [T4] suffix on the name is expected to give Oversample 4, and the 10000 sample
			// time is divided by it: 10000 / 4 = 2500.
			var acquisition = new ScopeChannelAcquisitionSerializable("5.1.2.3.1.1", 851, symbol, true, false, 10000, false);

			Assert.Equal(4u, acquisition.Oversample);
			Assert.Equal(2500u, acquisition.SampleTime);
			Assert.True(acquisition.UseTaskSampletime);
			Assert.True(acquisition.IsSymbolBased);
			Assert.Equal("MAIN.fValue[T4]", acquisition.SymbolName);
			Assert.Equal(Scope2DataType.REAL64, acquisition.DataType);
			// VariableSize is the symbol's Size of 8, returned as unsigned.
			Assert.Equal(8u, acquisition.VariableSize);
			Assert.Equal("5.1.2.3.1.1", acquisition.AmsNetIdString);
			Assert.Equal(2, acquisition.ContextMask);
		}

		[Fact]
		public void ChannelAcquisitionFromSymbolWithoutOversampling()
		{
			var symbol = new SymbolAcquisitionInfo { Name = "MAIN.aValues", Scope2Datatype = Scope2DataType.INT16, Size = 12, IsArray = true, ArrayLength = 6 };

			// With these flags there is no oversampling, so SampleTime stays 10000, the channel is
			// not symbol-based, and the array length 6 passes through.
			var acquisition = new ScopeChannelAcquisitionSerializable("5.1.2.3.1.1", 851, symbol, false, false, 10000, true);

			Assert.Equal(0u, acquisition.Oversample);
			Assert.Equal(10000u, acquisition.SampleTime);
			Assert.True(acquisition.UseTaskSampletime);
			Assert.False(acquisition.IsSymbolBased);
			Assert.True(acquisition.IsArray);
			Assert.Equal(6, acquisition.ArrayLength);
		}
	}
}
