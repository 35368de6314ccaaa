using System;
using System.ComponentModel;

using TwinCAT.Ads;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Provides the basic properties for a symbol object.
	/// </summary>
	public class SymbolAcquisitionInfo : TwinCAT.Ads.ITcAdsSymbol2
	{
		#region Members

		private string comment;
		private Scope2DataType scope2DataType;
		private long indexGroup;
		private long indexOffset;
		private string name;
		private string shortName;
		private int size;
		private string type;
		private bool isArray;
		private int arrayLength;
		private ConnectionType connectType;
		private int contextMask = -1;

		#endregion


		/// <summary>
		/// Fields keep their defaults: null strings, zero numbers, false flags, and a ContextMask
		/// of -1. No change events are raised.
		/// </summary>
		public SymbolAcquisitionInfo()
		{
		}

		/// <summary>
		/// Requires adsInfo.DataType to be an Ads.TypeSystem.DataType. Otherwise the "as" cast
		/// yields null and reading DataTypeId throws.
		/// </summary>
		public SymbolAcquisitionInfo( TwinCAT.TypeSystem.ISymbol adsInfo )
		{
			datatype = (adsInfo.DataType as Ads.TypeSystem.DataType).DataTypeId;
			scope2DataType = DataTypeConverter.AdsToScope2Datatype( datatype );
			indexGroup = adsInfo.IndexGroup;
			indexOffset = adsInfo.IndexOffset;
			name = adsInfo.InstancePath;
			shortName = adsInfo.InstanceName;
			size = adsInfo.Size;
			type = adsInfo.TypeName;
			// Only the Array category counts as an array here. Type-name parsing and sub-symbol
			// size checks are not applied.
			isArray = ( adsInfo.Category == DataTypeCategory.Array );
			if ( isArray )
				arrayLength = ( adsInfo.SubSymbols.Count > 0 ? adsInfo.SubSymbols.Count : 0 );
			connectType = ConnectionType.Default;
			isReference = ( adsInfo.Category == DataTypeCategory.Reference );
			isPointer = adsInfo.DataType.IsPointer;
			// Comment, context mask and the access flags are only available on the concrete Symbol
			// class. For other ISymbol implementations they keep their defaults, and ContextMask
			// stays -1.
			if ( adsInfo is Ads.TypeSystem.Symbol )
			{
				Ads.TypeSystem.Symbol sym = (Ads.TypeSystem.Symbol)adsInfo;
				comment = sym.Comment;
				contextMask = sym.ContextMask;
				isPersistent = sym.IsPersistent;
				isReadOnly = sym.IsReadOnly;
				isBitValue = sym.IsBitMapping;
			}
		}

		/// <summary>
		/// Fields are copied directly, not through the properties, so neither the source nor the
		/// new instance raises change events.
		/// </summary>
		public SymbolAcquisitionInfo( SymbolAcquisitionInfo adsInfo )
		{
			comment = adsInfo.Comment;
			datatype = adsInfo.datatype;
			// A BIGTYPE of 1, 2, 4 or 8 bytes is recorded as an unsigned integer of the same
			// width. For example, a 4-byte structure becomes UINT32. Any other size goes through
			// the general converter.
			if ( adsInfo.Datatype == AdsDatatypeId.ADST_BIGTYPE )
			{
				if ( adsInfo.Size == 1 )
					scope2DataType = Scope2DataType.UINT8;
				else if ( adsInfo.Size == 2 )
					scope2DataType = Scope2DataType.UINT16;
				else if ( adsInfo.Size == 4 )
					scope2DataType = Scope2DataType.UINT32;
				else if ( adsInfo.Size == 8 )
					scope2DataType = Scope2DataType.UINT64;
				else
					scope2DataType = DataTypeConverter.AdsToScope2Datatype( adsInfo.Datatype );
			}
			else
				scope2DataType = DataTypeConverter.AdsToScope2Datatype( adsInfo.Datatype );
			indexGroup = adsInfo.IndexGroup;
			indexOffset = adsInfo.IndexOffset;
			name = adsInfo.Name;
			shortName = adsInfo.ShortName;
			size = adsInfo.Size;
			type = adsInfo.Type;
			// A type name containing "ARRAY" or ending in "TYPE_ARR" counts as an array without
			// any size check.
			isArray = ( adsInfo.Type.Contains( "ARRAY" ) || adsInfo.Type.EndsWith( "TYPE_ARR" ) );
			if ( !isArray )
			{
				// trying to detect not yet defined array entries
				if ( adsInfo.SubSymbolCount > 0 )
				{
					// The base-type check must come first, because SizeOfBaseType returns -1 for
					// other types and the product below would be meaningless.
					if ( IsBaseType( adsInfo.Datatype ) )
					{
						// Sub-symbols that exactly fill the size mark an array. For example, 5
						// sub-symbols of INT16 (2 bytes) with Size 10 give 5 * 2 == 10.
						if ( adsInfo.SubSymbolCount * SizeOfBaseType( adsInfo.Datatype ) == adsInfo.Size )
							isArray = true;
					}
				}
				// A non-array always ends with an ArrayLength of 0, even if it had a value before.
				arrayLength = 0;
			}
			if ( isArray )
			{
				// The sub-symbol count is preferred over parsing the type name.
				if ( adsInfo.SubSymbolCount > 0 )
				{
					arrayLength = adsInfo.SubSymbolCount;
				}
				else
				{
					// When the split, with empty parts left out, gives exactly four parts, parts 1
					// and 2 are taken as the lower and upper bounds. "ARRAY [2..7] OF INT" gives
					// 7 - 2 + 1 = 6 elements.
					// Int32.Parse throws FormatException if either part is not an integer.
					string[] sa = adsInfo.Type.Split( new char[] { '[', '.', ']' }, StringSplitOptions.RemoveEmptyEntries );
					if ( sa.Length == 4 )
					{
						int startindex = Int32.Parse( sa[1] );
						int endindex = Int32.Parse( sa[2] );
						arrayLength = endindex - startindex + 1;
					}
					else
					{
						// Any other split result leaves the length unknown, recorded as 0.
						arrayLength = 0;
					}
				}
			}
			connectType = adsInfo.ConnectType;
			// The remaining flags are read from the source's private fields, so the source's
			// property setters are not involved.
			contextMask = adsInfo.contextMask;
			isBitValue = adsInfo.isBitValue;
			isPersistent = adsInfo.isPersistent;
			isPointer = adsInfo.isPointer;
			isReadOnly = adsInfo.isReadOnly;
			isReference = adsInfo.isReference;
			isTcComInterfacePointer = adsInfo.isTcComInterfacePointer;
			isTypeGuid = adsInfo.isTypeGuid;
			netId = adsInfo.netId;
			port = adsInfo.port;
			subSymbolCount = adsInfo.subSymbolCount;
		}

		/// <summary>
		/// Only raw fields are taken over here. Datatype is stored, but Scope2Datatype is not
		/// derived and stays at its default. ShortName receives the full Name.
		/// </summary>
		public SymbolAcquisitionInfo( TargetSymbolInfo targetSymbolInfo )
		{
			comment = targetSymbolInfo.Comment;
			datatype = targetSymbolInfo.Datatype;
			indexGroup = targetSymbolInfo.IndexGroup;
			indexOffset = targetSymbolInfo.IndexOffset;
			name = targetSymbolInfo.Name;
			shortName = targetSymbolInfo.Name;
			size = targetSymbolInfo.Size;
			type = targetSymbolInfo.Type;
			netId = targetSymbolInfo.NetId;
			port = targetSymbolInfo.Port;
			subSymbolCount = targetSymbolInfo.SubSymbolCount;
			connectType = targetSymbolInfo.ConnectType;
			// IsArray and ArrayLength keep their defaults here, even if SubSymbolCount is above
			// zero.
			contextMask = targetSymbolInfo.ContextMask;
		}

		public SymbolAcquisitionInfo( TcAdsSymbolInfo adsInfo )
		{
			comment = adsInfo.Comment;
			datatype = adsInfo.Datatype;
			if ( adsInfo.Datatype == AdsDatatypeId.ADST_BIGTYPE )
			{
				// Only symbols that expose ITcAdsSymbol3 can resolve the element type of a BIGTYPE
				// array.
				if ( adsInfo is ITcAdsSymbol3 )
				{
					if ( adsInfo.IsArray && adsInfo.SubSymbolCount > 0 )
					{
						// Follows first sub-symbols downward until it reaches a symbol that is not
						// a BIGTYPE or has no sub-symbols. An array of arrays of INT16 therefore
						// records INT16, not the size-based UINT mapping.
						TcAdsSymbolInfo first = adsInfo;
						do
						{
							first = first.FirstSubSymbol;
						} while ( first.Datatype == AdsDatatypeId.ADST_BIGTYPE && first.SubSymbolCount > 0 );
						scope2DataType = DataTypeConverter.AdsToScope2Datatype( first.Datatype );
					}
					else if ( adsInfo.Size == 1 )
						scope2DataType = Scope2DataType.UINT8;
					else if ( adsInfo.Size == 2 )
						scope2DataType = Scope2DataType.UINT16;
					else if ( adsInfo.Size == 4 )
						scope2DataType = Scope2DataType.UINT32;
					else if ( adsInfo.Size == 8 )
						scope2DataType = Scope2DataType.UINT64;
					else
						scope2DataType = DataTypeConverter.AdsToScope2Datatype( adsInfo.Datatype );
				}
				else if ( adsInfo.Size == 1 )
					scope2DataType = Scope2DataType.UINT8;
				else if ( adsInfo.Size == 2 )
					scope2DataType = Scope2DataType.UINT16;
				else if ( adsInfo.Size == 4 )
					scope2DataType = Scope2DataType.UINT32;
				else if ( adsInfo.Size == 8 )
					scope2DataType = Scope2DataType.UINT64;
				else
					scope2DataType = DataTypeConverter.AdsToScope2Datatype( adsInfo.Datatype );
			}
			else
				scope2DataType = DataTypeConverter.AdsToScope2Datatype( adsInfo.Datatype );
			indexGroup = adsInfo.IndexGroup;
			indexOffset = adsInfo.IndexOffset;
			name = adsInfo.Name;
			shortName = adsInfo.ShortName;
			size = adsInfo.Size;
			type = adsInfo.Type;
			// When the symbol reports itself as an array, the dimension info is authoritative and
			// the name-based checks are skipped.
			if ( adsInfo.IsArray )
			{
				isArray = true;
				// The start value is 1 so that the product of the dimensions is the total element
				// count. For example, dimensions of 3 and 4 give 12. With no ArrayInfos the length
				// stays 1. The uint product is cast to int without an overflow check.
				uint arrayLen = 1;
				foreach ( AdsDatatypeArrayInfo info in adsInfo.ArrayInfos )
				{
					arrayLen = arrayLen * info.Elements;
				}
				arrayLength = (int)arrayLen;
			}
			else
			{
				// Same fallback detection as in the copy constructor: first the type name, then
				// the sub-symbol size check, then the bounds parsed from the type name.
				isArray = ( adsInfo.Type.Contains( "ARRAY" ) || adsInfo.Type.EndsWith( "TYPE_ARR" ) );
				if ( !isArray )
				{
					// trying to detect not yet defined array entries
					if ( adsInfo.SubSymbolCount > 0 )
					{
						if ( IsBaseType( adsInfo.Datatype ) )
						{
							if ( adsInfo.SubSymbolCount * SizeOfBaseType( adsInfo.Datatype ) == adsInfo.Size )
								isArray = true;
						}
					}
					arrayLength = 0;
				}
				if ( isArray )
				{
					if ( adsInfo.SubSymbolCount > 0 )
					{
						arrayLength = adsInfo.SubSymbolCount;
					}
					else
					{
						string[] sa = adsInfo.Type.Split( new char[] { '[', '.', ']' }, StringSplitOptions.RemoveEmptyEntries );
						if ( sa.Length == 4 )
						{
							int startindex = Int32.Parse( sa[1] );
							int endindex = Int32.Parse( sa[2] );
							arrayLength = endindex - startindex + 1;
						}
						else
						{
							arrayLength = 0;
						}
					}
				}
			}
			// The connection type is always reset to Default rather than taken from the source.
			connectType = ConnectionType.Default;
			contextMask = adsInfo.ContextMask;
		}

		/// <summary>
		/// Same mapping as the single-argument ISymbol constructor. It additionally stores the
		/// target's net id as text and the port.
		/// </summary>
		public SymbolAcquisitionInfo( TwinCAT.TypeSystem.ISymbol adsInfo, Ads.AmsNetId netId, int port )
		{
			datatype = (adsInfo.DataType as Ads.TypeSystem.DataType).DataTypeId;
			scope2DataType = DataTypeConverter.AdsToScope2Datatype( datatype );
			indexGroup = adsInfo.IndexGroup;
			indexOffset = adsInfo.IndexOffset;
			name = adsInfo.InstancePath;
			shortName = adsInfo.InstanceName;
			size = adsInfo.Size;
			type = adsInfo.TypeName;
			this.netId = netId.ToString();
			this.port = port;
			isArray = ( adsInfo.Category == DataTypeCategory.Array );
			if ( isArray )
				arrayLength = ( adsInfo.SubSymbols.Count > 0 ? adsInfo.SubSymbols.Count : 0 );
			connectType = ConnectionType.Default;
			isReference = ( adsInfo.Category == DataTypeCategory.Reference );
			isPointer = adsInfo.DataType.IsPointer;
			if ( adsInfo is Ads.TypeSystem.Symbol )
			{
				Ads.TypeSystem.Symbol sym = (Ads.TypeSystem.Symbol)adsInfo;
				comment = sym.Comment;
				contextMask = sym.ContextMask;
				isPersistent = sym.IsPersistent;
				isReadOnly = sym.IsReadOnly;
				isBitValue = sym.IsBitMapping;
			}
		}

		/// <summary>
		/// ShortName is not set and stays null. SubSymbolCount is forced to 0. ContextMask is
		/// copied only when the symbol also implements ITcAdsSymbol2; otherwise it stays -1.
		/// </summary>
		public SymbolAcquisitionInfo( Ads.ITcAdsSymbol symbol, AmsNetId netId, int port )
		{
			comment = symbol.Comment;
			datatype = symbol.Datatype;
			if ( symbol.Datatype == AdsDatatypeId.ADST_BIGTYPE )
			{
				// The first-sub-symbol descent needs both the concrete TcAdsSymbolInfo and at
				// least one sub-symbol. Without a sub-symbol, FirstSubSymbol would have nothing to
				// return.
				if ( symbol is TcAdsSymbolInfo && ((TcAdsSymbolInfo)symbol).IsArray && ((TcAdsSymbolInfo)symbol).SubSymbolCount > 0 )
				{
					TcAdsSymbolInfo first = (TcAdsSymbolInfo)symbol;
					do
					{
						first = first.FirstSubSymbol;
					} while ( first.Datatype == AdsDatatypeId.ADST_BIGTYPE && first.SubSymbolCount > 0 );
					scope2DataType = DataTypeConverter.AdsToScope2Datatype( first.Datatype );
				}
				else if ( symbol.Size == 1 )
					scope2DataType = Scope2DataType.UINT8;
				else if ( symbol.Size == 2 )
					scope2DataType = Scope2DataType.UINT16;
				else if ( symbol.Size == 4 )
					scope2DataType = Scope2DataType.UINT32;
				else if ( symbol.Size == 8 )
					scope2DataType = Scope2DataType.UINT64;
				else
					scope2DataType = DataTypeConverter.AdsToScope2Datatype( symbol.Datatype );
			}
			else
				scope2DataType = DataTypeConverter.AdsToScope2Datatype( symbol.Datatype );
			indexGroup = symbol.IndexGroup;
			indexOffset = symbol.IndexOffset;
			name = symbol.Name;
			size = symbol.Size;
			type = symbol.Type;
			this.netId = netId.ToString();
			this.port = port;
			subSymbolCount = 0;
			connectType = ConnectionType.Default;
			if ( symbol is ITcAdsSymbol2 )
			{
				contextMask = ( (ITcAdsSymbol2)symbol ).ContextMask;
			}
			// Without ITcAdsSymbol3 dimension info, only the type name decides. There is no
			// sub-symbol size check here, and a non-array keeps an ArrayLength of 0.
			if ( symbol is ITcAdsSymbol3 && ( (ITcAdsSymbol3)symbol ).IsArray )
			{
				isArray = true;
				uint arrayLen = 1;
				foreach ( AdsDatatypeArrayInfo info in ( (ITcAdsSymbol3)symbol ).ArrayInfos )
				{
					arrayLen = arrayLen * info.Elements;
				}
				arrayLength = (int)arrayLen;
			}
			else
			{
				isArray = ( symbol.Type.Contains( "ARRAY" ) || symbol.Type.EndsWith( "TYPE_ARR" ) );
				if ( isArray )
				{
					string[] sa = symbol.Type.Split( new char[] { '[', '.', ']' }, StringSplitOptions.RemoveEmptyEntries );
					if ( sa.Length == 4 )
					{
						int startindex = Int32.Parse( sa[1] );
						int endindex = Int32.Parse( sa[2] );
						arrayLength = endindex - startindex + 1;
					}
					else
					{
						arrayLength = 0;
					}
				}
			}
		}

		#region helper methods

		/// <summary>
		/// True only for fixed-size scalar ids. BIGTYPE, strings, VOID, MAXTYPES and any unlisted
		/// id return false.
		/// </summary>
		static private bool IsBaseType( AdsDatatypeId adsDatatypeId )
		{
			switch ( adsDatatypeId )
			{
				case AdsDatatypeId.ADST_BIGTYPE:
					return false;
				case AdsDatatypeId.ADST_BIT:
					return true;
				case AdsDatatypeId.ADST_INT16:
					return true;
				case AdsDatatypeId.ADST_INT32:
					return true;
				case AdsDatatypeId.ADST_INT64:
					return true;
				case AdsDatatypeId.ADST_INT8:
					return true;
				case AdsDatatypeId.ADST_MAXTYPES:
					return false;
				case AdsDatatypeId.ADST_REAL32:
					return true;
				case AdsDatatypeId.ADST_REAL64:
					return true;
				case AdsDatatypeId.ADST_REAL80:
					return true;
				case AdsDatatypeId.ADST_STRING:
					return false;
				case AdsDatatypeId.ADST_UINT16:
					return true;
				case AdsDatatypeId.ADST_UINT32:
					return true;
				case AdsDatatypeId.ADST_UINT64:
					return true;
				case AdsDatatypeId.ADST_UINT8:
					return true;
				case AdsDatatypeId.ADST_VOID:
					return false;
				case AdsDatatypeId.ADST_WSTRING:
					return false;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// Returns the element size in bytes, or -1 when the id has no fixed scalar size. BIT
		/// counts as 1 byte. The cases must stay in step with IsBaseType, because callers only use
		/// this after IsBaseType returns true.
		/// </summary>
		static private int SizeOfBaseType( AdsDatatypeId adsDatatypeId )
		{
			switch ( adsDatatypeId )
			{
				case AdsDatatypeId.ADST_BIGTYPE:
					return -1;
				case AdsDatatypeId.ADST_BIT:
					return 1;
				case AdsDatatypeId.ADST_INT16:
					return 2;
				case AdsDatatypeId.ADST_INT32:
					return 4;
				case AdsDatatypeId.ADST_INT64:
					return 8;
				case AdsDatatypeId.ADST_INT8:
					return 1;
				case AdsDatatypeId.ADST_MAXTYPES:
					return -1;
				case AdsDatatypeId.ADST_REAL32:
					return 4;
				case AdsDatatypeId.ADST_REAL64:
					return 8;
				case AdsDatatypeId.ADST_REAL80:
					return 10;
				case AdsDatatypeId.ADST_STRING:
					return -1;
				case AdsDatatypeId.ADST_UINT16:
					return 2;
				case AdsDatatypeId.ADST_UINT32:
					return 4;
				case AdsDatatypeId.ADST_UINT64:
					return 8;
				case AdsDatatypeId.ADST_UINT8:
					return 1;
				case AdsDatatypeId.ADST_VOID:
					return -1;
				case AdsDatatypeId.ADST_WSTRING:
					return -1;
				default:
					break;
			}
			return -1;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a comment for symbol.
		/// </summary>
		[Category("ADS")]
		[Description("Supplementary comment, which is assigned to the respective element in the symbol file.")]
		[RefreshProperties(RefreshProperties.All)]
		public string Comment
		{
			// Like the other properties with change events, the setter raises the event only when
			// the value actually differs. Assigning an equal value is silent.
			get
			{
				return comment;
			}
			set
			{
				if ( comment != value )
				{
					comment = value;
					OnCommentChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="Comment"/> property changed.
		/// </summary>
		public event EventHandler CommentChanged;
		/// <summary>
		/// Raises the <see cref="CommentChanged"/> event.
		/// </summary>
		protected internal virtual void OnCommentChanged()
		{
			if ( CommentChanged != null )
			{
				CommentChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the data type of the variable.
		/// </summary>
		[Category( "ADS" )]
		[Description( "Data type of the variable." )]
		public Scope2DataType Scope2Datatype
		{
			get
			{
				return scope2DataType;
			}
			set
			{
				if ( scope2DataType != value )
				{
					scope2DataType = value;
					OnDatatypeChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="Scope2Datatype"/> property changed.
		/// </summary>
		public event EventHandler DatatypeChanged;
		/// <summary>
		/// Raises the <see cref="DatatypeChanged"/> event.
		/// </summary>
		protected internal virtual void OnDatatypeChanged()
		{
			if ( DatatypeChanged != null )
			{
				DatatypeChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the IndexGroup of the variable.
		/// </summary>
		[Category( "PLC" )]
		[Description( "IndexGroup of the variable." )]
		public long IndexGroup
		{
			get
			{
				return indexGroup;
			}
			set
			{
				if ( indexGroup != value )
				{
					indexGroup = value;
					OnIndexGroupChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IndexGroup"/> property changed.
		/// </summary>
		public event EventHandler IndexGroupChanged;
		/// <summary>
		/// Raises the <see cref="IndexGroupChanged"/> event.
		/// </summary>
		protected internal virtual void OnIndexGroupChanged()
		{
			if ( IndexGroupChanged != null )
			{
				IndexGroupChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the IndexOffset of the variable.
		/// </summary>
		[Category( "PLC" )]
		[Description( "IndexOffset of the variable." )]
		public long IndexOffset
		{
			get
			{
				return indexOffset;
			}
			set
			{
				if ( indexOffset != value )
				{
					indexOffset = value;
					OnIndexOffsetChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IndexOffset"/> property changed.
		/// </summary>
		public event EventHandler IndexOffsetChanged;
		/// <summary>
		/// Raises the <see cref="IndexOffsetChanged"/> event.
		/// </summary>
		protected internal virtual void OnIndexOffsetChanged()
		{
			if ( IndexOffsetChanged != null )
			{
				IndexOffsetChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the name of the variable.
		/// </summary>
		[Category( "PLC" )]
		[Description( "Name of the variable." )]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if ( name != value )
				{
					name = value;
					OnNameChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="Name"/> property changed.
		/// </summary>
		public event EventHandler NameChanged;
		/// <summary>
		/// Raises the <see cref="NameChanged"/> event.
		/// </summary>
		protected internal virtual void OnNameChanged()
		{
			if ( NameChanged != null )
			{
				NameChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// <see cref="Name"/> of symbol without fully qualified path qualifiers.
		/// </summary>
		[Description( "Name of the variable." )]
		public string ShortName
		{
			get
			{
				return shortName;
			}
			set
			{
				if ( shortName != value )
				{
					shortName = value;
					OnShortNameChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="ShortName"/> property changed.
		/// </summary>
		public event EventHandler ShortNameChanged;
		/// <summary>
		/// Raises the <see cref="ShortNameChanged"/> event.
		/// </summary>
		protected internal virtual void OnShortNameChanged()
		{
			if ( ShortNameChanged != null )
			{
				ShortNameChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the size of the variable.
		/// </summary>
		[Category( "ADS" )]
		[Description( "Size of the variable." )]
		public int Size
		{
			get
			{
				return size;
			}
			set
			{
				if ( size != value )
				{
					size = value;
					OnSizeChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="Size"/> property changed.
		/// </summary>
		public event EventHandler SizeChanged;
		/// <summary>
		/// Raises the <see cref="SizeChanged"/> event.
		/// </summary>
		protected internal virtual void OnSizeChanged()
		{
			if ( SizeChanged != null )
			{
				SizeChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the type of the variable.
		/// </summary>
		[Category( "ADS" )]
		[Description( "Type of the variable." )]
		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				if ( type != value )
				{
					type = value;
					OnTypeChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="Type"/> property changed.
		/// </summary>
		public event EventHandler TypeChanged;
		/// <summary>
		/// Raises the <see cref="TypeChanged"/> event.
		/// </summary>
		protected internal virtual void OnTypeChanged()
		{
			if ( TypeChanged != null )
			{
				TypeChanged( this, EventArgs.Empty );
			}
		}
		/// <summary>
		/// Gets or sets if variable is an array.
		/// </summary>
		[Category( "ADS" )]
		[Description( "Variable is an array." )]
		public bool IsArray
		{
			get
			{
				return isArray;
			}
			set
			{
				if ( isArray != value )
				{
					isArray = value;
					OnIsArrayChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsArray"/> property changed.
		/// </summary>
		public event EventHandler IsArrayChanged;
		/// <summary>
		/// Raises the <see cref="IsArrayChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsArrayChanged()
		{
			if ( IsArrayChanged != null )
			{
				IsArrayChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the length of the variable in case of array of variables.
		/// </summary>
		[Category( "ADS" )]
		[Description( "Length of the variable in case of array of variables." )]
		public int ArrayLength
		{
			get
			{
				return arrayLength;
			}
			set
			{
				if ( arrayLength != value )
				{
					arrayLength = value;
					OnArrayLengthChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="ArrayLength"/> property changed.
		/// </summary>
		public event EventHandler ArrayLengthChanged;
		/// <summary>
		/// Raises the <see cref="ArrayLengthChanged"/> event.
		/// </summary>
		protected internal virtual void OnArrayLengthChanged()
		{
			if ( ArrayLengthChanged != null )
			{
				ArrayLengthChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the ADS connection type of the variable.
		/// </summary>
		[Category( "ADS" )]
		[Description( "ADS connection type of the variable." )]
		public ConnectionType ConnectType
		{
			get
			{
				return connectType;
			}
			set
			{
				if ( connectType != value )
				{
					connectType = value;
					OnConnectTypeChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="ConnectType"/> property changed.
		/// </summary>
		public event EventHandler ConnectTypeChanged;
		/// <summary>
		/// Raises the <see cref="ConnectTypeChanged"/> event.
		/// </summary>
		protected internal virtual void OnConnectTypeChanged()
		{
			if ( ConnectTypeChanged != null )
			{
				ConnectTypeChanged( this, EventArgs.Empty );
			}
		}

		#endregion


		#region ITcAdsSymbol2 Members

		#region Properties

		/// <summary>
		/// Datatype, NetId, Port and SubSymbolCount are plain storage. Their setters raise no
		/// change events, unlike the other properties.
		/// </summary>
		AdsDatatypeId datatype;
		/// <summary>
		/// Gets or sets the data type of the variable.
		/// </summary>
		public TwinCAT.Ads.AdsDatatypeId Datatype
		{
			get
			{
				return datatype;
			}
			set
			{
				// Setting the ADS data type does not update Scope2Datatype; the two are kept
				// independently.
				datatype = value;
			}
		}

		string netId;
		/// <summary>
		/// Gets or sets the network id of the variable.
		/// </summary>
		public string NetId
		{
			get
			{
				return netId;
			}
			set
			{
				netId = value;
			}
		}

		int port;
		/// <summary>
		/// Gets or sets the port of the variable.
		/// </summary>
		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		int subSymbolCount;
		/// <summary>
		/// Gets or sets the sub symbol count of the variable.
		/// </summary>
		public int SubSymbolCount
		{
			get
			{
				return subSymbolCount;
			}
			set
			{
				subSymbolCount = value;
			}
		}

		bool isBitValue;
		/// <summary>
		/// if both is set true, value is a bit value and it is mapped to physical address
		/// </summary>
		[Category("ADS")]
		[Description("Specifies whether a variable is of type BIT, is located on an even bit address and has an OUTPUT PDO specified as memory location.")]
		public bool IsBitValue
		{
			get
			{
				return isBitValue;
			}
			set
			{
				if ( isBitValue != value )
				{
					isBitValue = value;
					OnIsBitValueChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsBitValue"/> property changed.
		/// </summary>
		public event EventHandler IsBitValueChanged;
		/// <summary>
		/// Raises the <see cref="IsBitValueChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsBitValueChanged()
		{
			if ( IsBitValueChanged != null )
			{
				IsBitValueChanged( this, EventArgs.Empty );
			}
		}

		bool isPersistent;
		/// <summary>
		/// if true, value is persistent
		/// </summary>
		[Category("ADS")]
		[Description("True if variable is of type persistent.")]
		public bool IsPersistent
		{
			get
			{
				return isPersistent;
			}
			set
			{
				if ( isPersistent != value )
				{
					isPersistent = value;
					OnIsPersistentChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsPersistent"/> property changed.
		/// </summary>
		public event EventHandler IsPersistentChanged;
		/// <summary>
		/// Raises the <see cref="IsPersistentChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsPersistentChanged()
		{
			if ( IsPersistentChanged != null )
			{
				IsPersistentChanged( this, EventArgs.Empty );
			}
		}

		bool isPointer;
		/// <summary>
		/// if true, value is pointer
		/// </summary>
		[Category("ADS")]
		[Description("Specifies whether a variable is of type POINTER.")]
		public bool IsPointer
		{
			get
			{
				return isPointer;
			}
			set
			{
				if ( isPointer != value )
				{
					isPointer = value;
					OnIsPointerChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsPointer"/> property changed.
		/// </summary>
		public event EventHandler IsPointerChanged;
		/// <summary>
		/// Raises the <see cref="IsPointerChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsPointerChanged()
		{
			if ( IsPointerChanged != null )
			{
				IsPointerChanged( this, EventArgs.Empty );
			}
		}

		bool isReadOnly;
		/// <summary>
		/// if true, value is read only
		/// </summary>
		[Category("ADS")]
		[Description("True if value is read only.")]
		public bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
			set
			{
				if ( isReadOnly != value )
				{
					isReadOnly = value;
					OnIsReadOnlyChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsReadOnly"/> property changed.
		/// </summary>
		public event EventHandler IsReadOnlyChanged;
		/// <summary>
		/// Raises the <see cref="IsReadOnlyChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsReadOnlyChanged()
		{
			if ( IsReadOnlyChanged != null )
			{
				IsReadOnlyChanged( this, EventArgs.Empty );
			}
		}

		bool isReference;
		/// <summary>
		/// if true, variable is a reference
		/// </summary>
		[Category("ADS")]
		[Description("Specifies whether a variable is of type REFERENCE.")]
		public bool IsReference
		{
			get
			{
				return isReference;
			}
			set
			{
				if ( isReference != value )
				{
					isReference = value;
					OnIsReferenceChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsReference"/> property changed.
		/// </summary>
		public event EventHandler IsReferenceChanged;
		/// <summary>
		/// Raises the <see cref="IsReferenceChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsReferenceChanged()
		{
			if ( IsReferenceChanged != null )
			{
				IsReferenceChanged( this, EventArgs.Empty );
			}
		}

		bool isTcComInterfacePointer;
		/// <summary>
		/// if true, value is a TcCOM interface pointer
		/// </summary>
		[Category("ADS")]
		[Description("Specifies whether a variable is of type TcCOM pointer.")]
		public bool IsTcComInterfacePointer
		{
			get
			{
				return isTcComInterfacePointer;
			}
			set
			{
				if ( isTcComInterfacePointer != value )
				{
					isTcComInterfacePointer = value;
					OnIsTcComInterfacePointerChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsTcComInterfacePointer"/> property changed.
		/// </summary>
		public event EventHandler IsTcComInterfacePointerChanged;
		/// <summary>
		/// Raises the <see cref="IsTcComInterfacePointerChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsTcComInterfacePointerChanged()
		{
			if ( IsTcComInterfacePointerChanged != null )
			{
				IsTcComInterfacePointerChanged( this, EventArgs.Empty );
			}
		}

		bool isTypeGuid;
		/// <summary>
		/// if true, value is a type guid
		/// </summary>
		[Category("ADS")]
		[Description("Specifies whether a variable is of type GUID.")]
		public bool IsTypeGuid
		{
			get
			{
				return isTypeGuid;
			}
			set
			{
				if ( isTypeGuid != value )
				{
					isTypeGuid = value;
					OnIsTypeGuidChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="IsTypeGuid"/> property changed.
		/// </summary>
		public event EventHandler IsTypeGuidChanged;
		/// <summary>
		/// Raises the <see cref="IsTypeGuidChanged"/> event.
		/// </summary>
		protected internal virtual void OnIsTypeGuidChanged()
		{
			if ( IsTypeGuidChanged != null )
			{
				IsTypeGuidChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the context mask of the variable.
		/// </summary>
		public int ContextMask
		{
			// Defaults to -1 whenever a constructor finds no context mask in its source.
			get
			{
				return contextMask;
			}
			set
			{
				if ( contextMask != value )
				{
					contextMask = value;
					OnContextMaskChanged();
				}
			}
		}
		/// <summary>
		/// Raised when <see cref="ContextMask"/> property changed.
		/// </summary>
		public event EventHandler ContextMaskChanged;
		/// <summary>
		/// Raises the <see cref="ContextMaskChanged"/> event.
		/// </summary>
		protected internal virtual void OnContextMaskChanged()
		{
			if ( ContextMaskChanged != null )
			{
				ContextMaskChanged( this, EventArgs.Empty );
			}
		}

		#endregion

		#endregion
	}
}
