using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// Representing a collection of scope symbol acquisition informations.
    /// </summary>
    [System.Serializable()]		
    public class SymbolAcquisitionInfoCollection
    {
        /// <summary>
        /// The items in order. XmlSerializer reaches them only through the public SymbolInfos
        /// property.
        /// </summary>
        private SymbolAcquisitionInfo[] symbolInfos;

        /// <summary>
        /// A null collection gives an empty string, which DeserializeFromXmlString maps back to
        /// null, so a missing collection round-trips.
        /// </summary>
        public static string SerializeToXmlString(SymbolAcquisitionInfoCollection symbolCollection)
        {
            if (symbolCollection == null)
                return string.Empty;

            string xmlString = string.Empty;
            XmlSerializer serializer = new XmlSerializer(typeof(SymbolAcquisitionInfoCollection));
            using (MemoryStream stream = new MemoryStream())
            using (TextWriter writer = new StreamWriter(stream))
            {
                serializer.Serialize(writer, symbolCollection);
                // GetBuffer returns the whole internal buffer, which can be longer than the
                // written data, so only the first Length bytes are decoded. StreamWriter(Stream)
                // writes UTF-8, which matches the decoder here.
                xmlString = Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            }
            return xmlString;
        }

        public static SymbolAcquisitionInfoCollection DeserializeFromXmlString(string symbolCollectionString)
        {
            SymbolAcquisitionInfoCollection symbolCollection = null;

            // Null or empty input returns null without creating a reader.
            if (string.IsNullOrEmpty(symbolCollectionString))
                return symbolCollection;

            XmlSerializer serializer = new XmlSerializer(typeof(SymbolAcquisitionInfoCollection));
            XmlTextReader reader = new XmlTextReader(new StringReader(symbolCollectionString));
            // DTDs are refused and no resolver is set, so the input can neither expand entities
            // nor pull in external resources while being read.
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            
            // Input whose root element does not match this type returns null instead of throwing.
            if (serializer.CanDeserialize(reader))
            {
                symbolCollection = (SymbolAcquisitionInfoCollection)serializer.Deserialize(reader);
            }
            return symbolCollection;
        }

        /// <summary>
        /// Precondition: xmlString must hold a serialized collection.
        /// </summary>
        public SymbolAcquisitionInfoCollection(string xmlString)
        {
            SymbolAcquisitionInfoCollection collection = DeserializeFromXmlString(xmlString);
            this.symbolInfos = collection.symbolInfos;
        }

        public SymbolAcquisitionInfoCollection()
        {
            // XmlSerializer needs a parameterless constructor. Starting with an empty array keeps
            // SymbolInfos non-null.
            this.symbolInfos = new SymbolAcquisitionInfo[0];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolAcquisitionInfoCollection"/>
        /// class using data from a target symbol information collection.
        /// </summary>
        /// <param name="targetSymbolInfoCollection">A target channel symbol collection.</param>
        public SymbolAcquisitionInfoCollection(TargetSymbolInfoCollection targetSymbolInfoCollection)
        {
            // The result has the same length and order as the source. Both the argument and its
            // SymbolInfos must be non-null.
            this.symbolInfos = new SymbolAcquisitionInfo[targetSymbolInfoCollection.SymbolInfos.Length];

            int index = 0;
            foreach (TargetSymbolInfo info in targetSymbolInfoCollection.SymbolInfos)
            {
                this.symbolInfos[index++] = new SymbolAcquisitionInfo(info);
            }
        }

        /// <summary>
        /// Converts this instance of <see cref="SymbolAcquisitionInfoCollection"/>
        /// into an XML string.
        /// </summary>
        /// <returns>A XML string.</returns>
        public string ToXmlString()
        {
            return SerializeToXmlString(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolAcquisitionInfoCollection"/> class.
        /// </summary>
        public SymbolAcquisitionInfoCollection(SymbolAcquisitionInfo[] symbolInfos)
        {
            // The array is kept by reference, not copied, so later changes made by the caller show
            // through SymbolInfos.
            this.symbolInfos = symbolInfos;
        }

        /// <summary>
        /// Gets or sets the symbol infos.
        /// </summary>
        /// <value>The symbol infos.</value>
        public SymbolAcquisitionInfo[] SymbolInfos
        {
            get { return this.symbolInfos; }
            set { this.symbolInfos = value; }
        }
    }
}
