/*
 * Describes one ADS symbol and the target it lives on: datatype, index group and offset, name,
 * size, type name and comment, plus net id, port, connection type and sub-symbol count. It also
 * holds seven boolean flags and a context mask, each of which raises its own event only when its
 * value actually changes. The constructors copy fields from an ITcAdsSymbol and chain, so the
 * longer overloads first run the base copy and then override the connection type or sub-symbol
 * count. The collection wraps an array of these symbols and converts it to and from an XML string
 * with XmlSerializer.
 */
namespace TwinCAT.Scope2.Communications
{
	using System;
	using TwinCAT.Ads;
	using System.Drawing;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Text;
	using System.IO;

	[Serializable]
	public class TargetSymbolInfo: ITcAdsSymbol2
	{

		/// <summary>
		/// Strings start empty rather than null, except type, which stays null. The flags stay
		/// false, index group and offset are zero, and the context mask is -1.
		/// </summary>
		public TargetSymbolInfo()
		{
			netId = "";
			comment = "";
			datatype = 0;
			name = "";
			size = 0;
			port = 0;
			contextMask = -1;
		}

		/// <summary>
		/// The net id is stored as its string form. The context mask is only overwritten when the
		/// symbol also implements ITcAdsSymbol2; otherwise it keeps -1 from the field initializer.
		/// None of the boolean flags are taken from the symbol, so they all stay false.
		/// </summary>
		public TargetSymbolInfo(ITcAdsSymbol symbol, AmsNetId netId, int port)
		{
			comment = symbol.Comment;
			datatype = symbol.Datatype;
			indexGroup = symbol.IndexGroup;
			indexOffset = symbol.IndexOffset;
			name = symbol.Name;
			size = symbol.Size;
			type = symbol.Type;

			this.netId = netId.ToString();
			this.port = port;
			subSymbolCount = 0;
			connectType = ConnectionType.Default;

			if (symbol is ITcAdsSymbol2) 
			{
				contextMask = ((ITcAdsSymbol2)symbol).ContextMask;
			}
		}

		public TargetSymbolInfo(ITcAdsSymbol symbol, AmsNetId netId, int port, ConnectionType connect) 
			: this(symbol, netId, port)
		{
			connectType = connect;
		}
		public TargetSymbolInfo(ITcAdsSymbol symbol, AmsNetId netId, int port, int subSymbolCount) 
			: this(symbol, netId, port)
		{
			this.subSymbolCount = subSymbolCount;
		}
		/// <summary>
		/// This chains through the connection-type overload and then the base copy, which has set
		/// subSymbolCount to 0; assigning it here afterwards makes the given count win.
		/// </summary>
		public TargetSymbolInfo(ITcAdsSymbol symbol, AmsNetId netId, int port, ConnectionType connect, int subSymbolCount) 
			: this(symbol, netId, port, connect)
		{
			this.subSymbolCount = subSymbolCount;
		}

		private AdsDatatypeId datatype;
		public AdsDatatypeId Datatype
		{
			get { return datatype; }
			set { datatype = value; }
		}
		private long indexGroup;
		public long IndexGroup
		{
			get { return indexGroup; }
			set { indexGroup = value; }
		}
		private long indexOffset;
		public long IndexOffset
		{
			get { return indexOffset; }
			set { indexOffset = value; }
		}
		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private int size;
		public int Size
		{
			get { return size; }
			set { size = value; }
		}
		private string type;
		public string Type
		{
			get { return type; }
			set { type = value; }
		}
		private string comment;
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		private string netId;
		public string NetId
		{
			get { return netId; }
			set { netId = value; }
		}
		private int port;
		public int Port
		{
			get { return port; }
			set { port = value; }
		}
		private int subSymbolCount;
		public int SubSymbolCount
		{
			get { return subSymbolCount; }
			set { subSymbolCount = value; }
		}

		private ConnectionType connectType;
		public ConnectionType ConnectType
		{
			get { return connectType; }
			set { connectType = value; }
		}


		private bool isBitValue;
		public bool IsBitValue
		{
			get { return isBitValue; }
			set
			{
				// Assigning the value it already holds is a no-op and raises no event. The same
				// holds for every flag and for ContextMask below.
				if (isBitValue != value)
				{
					isBitValue = value;
					this.OnIsBitValueChanged();
				}
			}
		}
		public event EventHandler IsBitValueChanged;
		/// <summary>
		/// The event is raised with this object as sender and EventArgs.Empty, and only when at
		/// least one handler is attached. The method is virtual so a subclass can react before or
		/// instead of the event.
		/// </summary>
		protected internal virtual void OnIsBitValueChanged()
		{
			if (IsBitValueChanged != null)
			{
				IsBitValueChanged(this, EventArgs.Empty);
			}
		}

		private bool isPersistent;
		public bool IsPersistent
		{
			get { return isPersistent; }
			set
			{
				if (isPersistent != value)
				{
					isPersistent = value;
					this.OnIsPersistentChanged();
				}
			}
		}
		public event EventHandler IsPersistentChanged;
		protected internal virtual void OnIsPersistentChanged()
		{
			if (IsPersistentChanged != null)
			{
				IsPersistentChanged(this, EventArgs.Empty);
			}
		}

		private bool isPointer;
		public bool IsPointer
		{
			get { return isPointer; }
			set
			{
				if (isPointer != value)
				{
					isPointer = value;
					this.OnIsPointerChanged();
				}
			}
		}
		public event EventHandler IsPointerChanged;
		protected internal virtual void OnIsPointerChanged()
		{
			if (IsPointerChanged != null)
			{
				IsPointerChanged(this, EventArgs.Empty);
			}
		}

		private bool isReadOnly;
		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set
			{
				if (isReadOnly != value)
				{
					isReadOnly = value;
					this.OnIsReadOnlyChanged();
				}
			}
		}
		public event EventHandler IsReadOnlyChanged;
		protected internal virtual void OnIsReadOnlyChanged()
		{
			if (IsReadOnlyChanged != null)
			{
				IsReadOnlyChanged(this, EventArgs.Empty);
			}
		}

		private bool isReference;
		public bool IsReference
		{
			get { return isReference; }
			set
			{
				if (isReference != value)
				{
					isReference = value;
					this.OnIsReferenceChanged();
				}
			}
		}
		public event EventHandler IsReferenceChanged;
		protected internal virtual void OnIsReferenceChanged()
		{
			if (IsReferenceChanged != null)
			{
				IsReferenceChanged(this, EventArgs.Empty);
			}
		}
		
		private bool isTcComInterfacePointer;
		public bool IsTcComInterfacePointer
		{
			get { return isTcComInterfacePointer; }
			set
			{
				if (isTcComInterfacePointer != value)
				{
					isTcComInterfacePointer = value;
					this.OnIsTcComInterfacePointerChanged();
				}
			}
		}
		public event EventHandler IsTcComInterfacePointerChanged;
		protected internal virtual void OnIsTcComInterfacePointerChanged()
		{
			if (IsTcComInterfacePointerChanged != null)
			{
				IsTcComInterfacePointerChanged(this, EventArgs.Empty);
			}
		}

		private bool isTypeGuid;
		public bool IsTypeGuid
		{
			get { return isTypeGuid; }
			set
			{
				if (isTypeGuid != value)
				{
					isTypeGuid = value;
					this.OnIsTypeGuidChanged();
				}
			}
		}
		public event EventHandler IsTypeGuidChanged;
		protected internal virtual void OnIsTypeGuidChanged()
		{
			if (IsTypeGuidChanged != null)
			{
				IsTypeGuidChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// -1 is kept whenever the source symbol does not expose a context mask.
		/// </summary>
		private int contextMask = - 1;
		public int ContextMask
		{
			get { return contextMask; }
			set
			{
				if (contextMask != value)
				{
					contextMask = value;
					this.OnContextMaskChanged();
				}
			}
		}
		public event EventHandler ContextMaskChanged;
		protected internal virtual void OnContextMaskChanged()
		{
			if (ContextMaskChanged != null)
			{
				ContextMaskChanged(this, EventArgs.Empty);
			}
		}
	}// Class

    [Serializable]
	public class TargetSymbolInfoCollection
	{
		/// <summary>
		/// XmlSerializer only writes public members, so this array reaches the XML through the
		/// public SymbolInfos property.
		/// </summary>
		private TargetSymbolInfo[] symbolInfos;
		/// <summary>
		/// A null collection yields an empty string, not an XML document.
		/// </summary>
		public static string SerializeToXmlString(TargetSymbolInfoCollection symbolCollection)
		{
			if( symbolCollection == null ) return string.Empty;

			string retVal = string.Empty; 
			XmlSerializer serializer = new XmlSerializer(typeof(TargetSymbolInfoCollection));
			MemoryStream ms = new MemoryStream();
			// A StreamWriter built on a stream with no encoding given writes UTF-8, which matches
			// the decoding below.
			TextWriter writer = new StreamWriter(ms);
			
			try 
			{
				serializer.Serialize( writer, symbolCollection);
				// Without the flush, part of the XML could still sit in the writer's buffer and be
				// missing from the stream.
				writer.Flush();
				// GetBuffer returns the whole internal buffer, which can be larger than the data,
				// so ms.Length limits the decode to the bytes actually written.
				retVal = Encoding.UTF8.GetString( ms.GetBuffer(), 0, (int)ms.Length);
			}
			finally
			{
				ms.Close();
			}
			return retVal;
		}

		/// <summary>
		/// Returns null for a null or empty string, and also when the root element is not one this
		/// serializer accepts.
		/// </summary>
		public static TargetSymbolInfoCollection DeserializeFromXmlString(string symbolCollectionString)
		{
			TargetSymbolInfoCollection retVal = null;

			if(string.IsNullOrEmpty(symbolCollectionString)) return retVal;
            
			XmlSerializer serializer = new XmlSerializer(typeof(TargetSymbolInfoCollection));
			XmlTextReader reader = (new XmlTextReader(new StringReader(symbolCollectionString)));
			// A document containing a DTD makes the reader throw. A null resolver stops any
			// external resources from being fetched.
			reader.DtdProcessing = DtdProcessing.Prohibit;
			reader.XmlResolver = null;
			if (serializer.CanDeserialize((reader)))
			{
				retVal = (TargetSymbolInfoCollection) serializer.Deserialize(reader);
			}
			return retVal;
		}

		/// <summary>
		/// If the string is empty or not a matching document, the deserialize call returns null and
		/// reading its symbolInfos throws NullReferenceException. Otherwise the parsed array is
		/// taken over without copying.
		/// </summary>
		public TargetSymbolInfoCollection(string xmlString)
		{
			TargetSymbolInfoCollection borrowedTargetSourceSymbolCollection = DeserializeFromXmlString(xmlString);
			symbolInfos = borrowedTargetSourceSymbolCollection.symbolInfos;
		}

		/// <summary>
		/// An empty array rather than null, so a new collection serializes and enumerates without a
		/// null check. XmlSerializer also needs this parameterless constructor.
		/// </summary>
		public TargetSymbolInfoCollection()
		{
			this.symbolInfos = new TargetSymbolInfo[0];
		}
		public string ToXmlString()
		{
			return SerializeToXmlString(this);
		}
		/// <summary>
		/// The caller's array reference is stored as is, so later changes to that array show
		/// through SymbolInfos.
		/// </summary>
		public TargetSymbolInfoCollection(TargetSymbolInfo[] symbolInfos)
		{
			this.symbolInfos = symbolInfos;
		}
	
		public TargetSymbolInfo[] SymbolInfos
		{
			get { return this.symbolInfos; }
			set { this.symbolInfos = value; }
		}
	} // Class
} // Namespace
