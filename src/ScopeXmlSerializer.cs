/*
 * Saves a scope view as XML and loads it back through ScopeViewSerializable, whose copy
 * constructor turns every nested interface object into a concrete class that XmlSerializer can
 * handle. Loading from a file or stream first reads the whole XML into an XmlDocument in
 * CheckVersion. That step passes the current version on unchanged and upgrades three older
 * versions by rewriting chart types, channel data types and enabled-button lists in place. The
 * result is saved into a delete-on-close temporary file, rewound and deserialized from there. The
 * string methods skip this check and serialize or deserialize directly.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Windows.Forms;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The class <see cref="ScopeXmlSerializer"/> writes or reads a scope to a file.
    /// A <see cref="IScopeView"/> can be written in a xml file and read back from it.
    /// </summary>
    public static class ScopeXmlSerializer
    {
        /// <summary>
        /// The scope version to write or to read.
        /// </summary>
        public const string ActualVersion = "1.0.0.3";

        /// <summary>
        /// Older scopes can be come back from here.
        /// </summary>
        private const string PreviousVersion_01 = "1.0.0.0";

        private const string PreviousVersion_02 = "1.0.0.1";

        private const string PreviousVersion_03 = "1.0.0.2";

        #region public members

        /// <summary>
        /// Writes a <see cref="IScopeView"/> to a file.
        /// </summary>
        /// <param name="scope">The scope to write.</param>
        /// <param name="file">The file to write on.</param>
        public static void WriteScope(IScopeView scope, string file)
        {
            // FileMode.Create makes a new file, or empties an existing one before writing.
            using (FileStream fs = File.Open(file, FileMode.Create))
            {
                // The stream overload does the work; the using block closes the file once
                // serialization has returned.
                WriteScope(scope, fs);
            }
        }

        /// <summary>
        /// Writes a <see cref="IScopeView"/> to a stream.
        /// </summary>
        /// <param name="scope">The scope to write.</param>
        /// <param name="stream">The stream to write on.</param>
        public static void WriteScope(IScopeView scope, Stream stream)
        {
            // The copy constructor takes Version from the given view, so the written file carries
            // that view's version text, which need not be ActualVersion.
            ScopeViewSerializable scopeSer = new ScopeViewSerializable(scope);
            // The writer is not disposed, because disposing a StreamWriter would also close the
            // caller's stream.
            StreamWriter writer = new StreamWriter(stream);
            XmlSerializer serializer = new XmlSerializer(typeof(ScopeViewSerializable));

            serializer.Serialize(writer, scopeSer);
        }
        
        /// <summary>
        /// Serialized a file to a <see cref="IScopeView"/>.
        /// </summary>
        /// <param name="file">The file to read from.</param>
        /// <returns>A <see cref="IScopeView"/> from reading the file.</returns>
        public static IScopeView ReadScope(string file)
        {
            // The file is opened for reading only, so a read-only file can be loaded.
            using (FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read))
            {
                // Deserialization finishes inside this call, so closing the file stream on return
                // leaves the returned view intact.
                return ReadScope(fs);
            }
        }

        /// <summary>
        /// Serialized a stream to a <see cref="IScopeView"/>.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <returns>A <see cref="IScopeView"/> from reading the stream.</returns>
        public static IScopeView ReadScope(Stream stream)
        {
            // The temporary file lies inside the CommonAppDataPath folder.
            string tempFile = Path.Combine(Application.CommonAppDataPath, "interim.sv2");
            // Reading Length requires a seekable stream, and the buffer is sized at 1.3 times the
            // input, so 10000 bytes give a 13000-byte buffer. DeleteOnClose removes the temporary
            // file when the using block ends, and the fixed name means every call uses the same
            // path.
            using (FileStream interimFS = File.Create(tempFile, (int)(stream.Length * 1.3), FileOptions.DeleteOnClose))
            {
                // CheckVersion returns this same temporary stream, rewound to 0 and holding the
                // XML in current-version form, or throws for an unknown version.
                Stream readStream = CheckVersion(stream, interimFS);

                XmlSerializer serializer = new XmlSerializer(typeof(ScopeViewSerializable));
                // The view has to be read out before the using block ends, since closing the
                // stream deletes the temporary file.
                return (ScopeViewSerializable)serializer.Deserialize(readStream);
            }
        }

        /// <summary>
        /// Checks for right Scope version.
        /// </summary>
        /// <param name="inStream">The input stream, reads to it.</param>
        /// <param name="outStream">The output stream, manipulated xml doc is written to it.</param>
        /// <returns></returns>
        private static Stream CheckVersion(Stream inStream, Stream outStream)
        {
            // ReadToEnd moves the input to its end; each accepted branch restores this position,
            // so the caller's stream is left where it started.
            long inStreamPosition = inStream.Position;
            // The reader detects the encoding from a byte order mark and is left undisposed so
            // that inStream stays open.
            string rawXML = new StreamReader(inStream, true).ReadToEnd();
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops external DTDs and entities from being fetched, and the
            // reader's default settings refuse a DTD, while the document loads.
            doc.XmlResolver = null;
            // Parsing from the string copy means the input stream is read only once.
            doc.Load(XmlReader.Create(new StringReader(rawXML)));

            // Only the first Version element below the root is used. If it is missing, the
            // assertion only fires in debug builds and the file is refused as invalid.
            XmlNode verNode = doc.SelectSingleNode("ScopeViewSerializable//Version");
            System.Diagnostics.Debug.Assert(verNode != null, "Version-node not found!");
            if (verNode == null)
                throw new ApplicationException(TwinCAT.Scope2.Communications.Properties.Resources.Exception_Message_InvalidScopeFile);
            else if (verNode.InnerText == ScopeXmlSerializer.ActualVersion)
            {
                // A current-version file goes through the same save path with no edits, so the
                // serializer always reads from the temporary stream.
                inStream.Position = inStreamPosition;
                doc.Save(outStream);
                // Save leaves the stream at its end; rewinding lets the XmlSerializer read from
                // the first byte.
                outStream.Position = 0;
                return outStream;
            }
            else if (verNode.InnerText == ScopeXmlSerializer.PreviousVersion_01)
            {
                // The version text is replaced before saving, so the deserialized view reports
                // ActualVersion; only this oldest version also gets ROLL chart types rewritten.
                verNode.InnerText = ActualVersion;
                ChageChartType(doc);
                ChangeDataType(doc);
                ChangeEnabledButtons(doc);
                inStream.Position = inStreamPosition;
                doc.Save(outStream);
                outStream.Position = 0;
                return outStream;
            }
            else if (verNode.InnerText == ScopeXmlSerializer.PreviousVersion_02)
            {
                // This version gets only the data type and button upgrades, without the chart type
                // step.
                verNode.InnerText = ActualVersion;
                ChangeDataType(doc);
                ChangeEnabledButtons(doc);
                inStream.Position = inStreamPosition;
                doc.Save(outStream);
                outStream.Position = 0;
                return outStream;
            }
            else if (verNode.InnerText == ScopeXmlSerializer.PreviousVersion_03)
            {
                verNode.InnerText = ActualVersion;
                ChangeDataType(doc);
                ChangeEnabledButtons(doc);
                inStream.Position = inStreamPosition;
                doc.Save(outStream);
                outStream.Position = 0;
                return outStream;
            }
            else
            {
                // Any other text, including a version newer than ActualVersion, is refused with
                // the same invalid-file message.
                throw new ApplicationException(TwinCAT.Scope2.Communications.Properties.Resources.Exception_Message_InvalidScopeFile);
            }
        }

        /// <summary>
        /// Requires a Charts element below the root, because cnts is used without a null check in
        /// release builds. Each chart whose ChartType text is exactly ROLL gets XT; charts with
        /// another type or with no ChartType element are left as they are.
        /// </summary>
        private static void ChageChartType(XmlDocument doc)
        {
            XmlNode cnts = doc.SelectSingleNode("ScopeViewSerializable//Charts");
            System.Diagnostics.Debug.Assert(cnts != null, "Charts-node not found!");
            if (cnts.HasChildNodes)
            {
                XmlNode dispMode;
                foreach (XmlNode crt in cnts.ChildNodes)
                {
                    dispMode = crt.SelectSingleNode("ChartType");
                    if (dispMode != null)
                    {
                        System.Diagnostics.Debug.Assert(dispMode != null, "ChartType-node not found!");
                        if (dispMode.InnerText == "ROLL") dispMode.InnerText = "XT";
                    }
                }
            }
        }

        /// <summary>
        /// Walks the chart, YAxes, y-axis, Channels and channel elements and rewrites a channel's
        /// Acquisition DataType only while it still holds an old name starting with ADST_, so names
        /// already in the new form are left untouched. Charts and YAxes are used without a null
        /// check, while a y-axis without Channels is skipped.
        /// </summary>
        private static void ChangeDataType(XmlDocument doc)
        {
            XmlNode cnts = doc.SelectSingleNode("ScopeViewSerializable//Charts");
            System.Diagnostics.Debug.Assert(cnts != null, "Charts-node not found!");

            if (cnts.HasChildNodes)
            {
                XmlNode yAxes, channels, dataType, varSize;
                foreach (XmlNode chart in cnts.ChildNodes)
                {
                    if (chart.HasChildNodes)
                    {
                        yAxes = chart.SelectSingleNode("YAxes");
                        System.Diagnostics.Debug.Assert(yAxes != null, "YAxes-node not found!");

                        if (yAxes.HasChildNodes)
                        {
                            foreach (XmlNode yAxis in yAxes.ChildNodes)
                            {
                                if (yAxis.HasChildNodes)
                                {
                                    channels = yAxis.SelectSingleNode("Channels");

                                    if (channels != null && channels.HasChildNodes)
                                    {
                                        foreach (XmlNode channel in channels.ChildNodes)
                                        {
                                            // Takes the first DataType element found below the
                                            // channel's Acquisition element, in document order.
                                            dataType = channel.SelectSingleNode("Acquisition//DataType");

                                            // if node not found => null
                                            if (dataType.NodeType != XmlNodeType.None)
                                            {
                                                // found? old schema => convert datatype

                                                if (dataType.InnerText.StartsWith("ADST_"))
                                                {
                                                    // Known names map onto the Scope2DataType member
                                                    // name that ToString writes; for example,
                                                    // ADST_UINT16 becomes UINT16.
                                                    switch (dataType.InnerText)
                                                    {
                                                        case "ADST_BIGTYPE":
                                                            // BIGTYPE starts as VOID and is then narrowed by
                                                            // VariableSize: 1 gives BIT, 2 INT16, 4 INT32 and 8
                                                            // INT64, while any other size, such as 3, stays
                                                            // VOID.
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();

                                                            varSize = channel.SelectSingleNode("Acquisition//VariableSize");
                                                            if (varSize.NodeType != XmlNodeType.None)
                                                            {
                                                                switch (varSize.InnerText)
                                                                {
                                                                    case "1":
                                                                        dataType.InnerText = Scope2DataType.BIT.ToString();
                                                                        break;

                                                                    case "2":
                                                                        dataType.InnerText = Scope2DataType.INT16.ToString();
                                                                        break;

                                                                    case "4":
                                                                        dataType.InnerText = Scope2DataType.INT32.ToString();
                                                                        break;

                                                                    case "8":
                                                                        dataType.InnerText = Scope2DataType.INT64.ToString();
                                                                        break;
                                                                }
                                                            }
                                                            break;

                                                        case "ADST_BIT":
                                                            dataType.InnerText = Scope2DataType.BIT.ToString();
                                                            break;

                                                        case "ADST_INT16":
                                                            dataType.InnerText = Scope2DataType.INT16.ToString();
                                                            break;

                                                        case "ADST_INT32":
                                                            dataType.InnerText = Scope2DataType.INT32.ToString();
                                                            break;

                                                        case "ADST_INT64":
                                                            dataType.InnerText = Scope2DataType.INT64.ToString();
                                                            break;

                                                        case "ADST_INT8":
                                                            dataType.InnerText = Scope2DataType.INT8.ToString();
                                                            break;

                                                        // Types with no counterpart here, such as MAXTYPES,
                                                        // REAL80 and the string types, become VOID.
                                                        case "ADST_MAXTYPES":
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();
                                                            break;

                                                        case "ADST_REAL32":
                                                            dataType.InnerText = Scope2DataType.REAL32.ToString();
                                                            break;

                                                        case "ADST_REAL64":
                                                            dataType.InnerText = Scope2DataType.REAL64.ToString();
                                                            break;

                                                        case "ADST_REAL80":
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();
                                                            break;

                                                        case "ADST_STRING":
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();
                                                            break;

                                                        case "ADST_UINT16":
                                                            dataType.InnerText = Scope2DataType.UINT16.ToString();
                                                            break;

                                                        case "ADST_UINT32":
                                                            dataType.InnerText = Scope2DataType.UINT32.ToString();
                                                            break;

                                                        case "ADST_UINT64":
                                                            dataType.InnerText = Scope2DataType.UINT64.ToString();
                                                            break;

                                                        case "ADST_UINT8":
                                                            dataType.InnerText = Scope2DataType.UINT8.ToString();
                                                            break;

                                                        case "ADST_VOID":
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();
                                                            break;

                                                        case "ADST_WSTRING":
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();
                                                            break;

                                                        // An unrecognised ADST_ name also becomes VOID, so
                                                        // every old name leaves this switch with a new-form
                                                        // value.
                                                        default:
                                                            dataType.InnerText = Scope2DataType.VOID.ToString();
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// XmlSerializer writes a flags value as space-separated member names. When a chart's list
        /// is exactly the old full default, in this order and spacing, it is replaced by the new
        /// default, which adds PanXYButton, ZoomXYButton and ZoomOutMaxButton. A list that lacks or
        /// reorders any name is kept as it is, so custom button sets survive.
        /// </summary>
        private static void ChangeEnabledButtons(XmlDocument doc)
        {
            XmlNode cnts = doc.SelectSingleNode("ScopeViewSerializable//Charts");
            System.Diagnostics.Debug.Assert(cnts != null, "Charts-node not found!");

            if (cnts.HasChildNodes)
            {
                XmlNode node;
                string oldDefaultButtons =
                    "RunButton PauseButton Splitter1 DisplaywidthTextBox Splitter2 ScrollBackBig ScrollBackSmall ScrollForwardSmall " +
                    "ScrollForwardBig Splitter3 PositionTextBox Splitter4 UndoButton RedoButton Splitter5 CursorButton PanButton " +
                    "ZoomButton UnzoomButton";
                string newDefaultButtons =
                    "RunButton PauseButton Splitter1 DisplaywidthTextBox Splitter2 ScrollBackBig ScrollBackSmall ScrollForwardSmall " +
                    "ScrollForwardBig Splitter3 PositionTextBox Splitter4 UndoButton RedoButton Splitter5 CursorButton PanButton " +
                    "ZoomButton UnzoomButton PanXYButton ZoomXYButton ZoomOutMaxButton";
                foreach (XmlNode chart in cnts.ChildNodes)
                {
                    // A chart without a Style EnabledButtons element only trips the assertion in
                    // debug builds and is otherwise skipped.
                    node = chart.SelectSingleNode("Style//EnabledButtons");
                    System.Diagnostics.Debug.Assert(node != null, "EnabledButtons-node not found!");

                    if (node != null && node.InnerText == oldDefaultButtons)
                        node.InnerText = newDefaultButtons;
                }
            }
        }
        #endregion
        /// <summary>
        /// The text does not pass through CheckVersion, so older-version text is deserialized
        /// without any of the upgrade steps.
        /// </summary>
        public static IScopeView ReadScopeFromString(string text)
        {
            TextReader textReader = new StringReader(text);
            XmlSerializer serializer = new XmlSerializer(typeof(ScopeViewSerializable));
            // The reader's default settings refuse a DTD.
            return (ScopeViewSerializable)serializer.Deserialize(XmlReader.Create(textReader));

        }

        /// <summary>
        /// The view is first copied into its serializable form, as in WriteScope.
        /// </summary>
        public static string WriteScopeToString(IScopeView scope)
        {
            ScopeViewSerializable scopeSer = new ScopeViewSerializable(scope);
            TextWriter writer = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(typeof(ScopeViewSerializable));

            serializer.Serialize(writer, scopeSer);
            // StringWriter reports UTF-16, so the XML declaration in the returned text names
            // utf-16 as its encoding.
            return writer.ToString();
        }

    }
}
