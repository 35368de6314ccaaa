using System.IO;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
	/// <summary>
	/// Represents an order to execute a process on the target.
	/// </summary>
	public class ExecuteTargetProcessOrder
	{
	
		/// <summary>
		/// The buffer is a fixed 780 bytes for the whole order. The three header ints and the three
		/// strings together must fit in it.
		/// </summary>
		public const int Buffersize = 260*3;
		string pathString;
		string dirName;
		string commandLine;
		byte[] data;
		/// <summary>
		/// Path to the target executable
		/// </summary>
		public string PathString
		{
			get { return this.pathString; }
		}
		/// <summary>
		/// The target dir
		/// </summary>
		public string DirName
		{
			get { return this.dirName; }
		}
		/// <summary>
		/// command for the process
		/// </summary>
		public string CommandLine
		{
			get { return this.commandLine; }
		}

		/// <summary>
		/// The Contructor for the datamodel
		/// </summary>
		/// <param name="pathString">Target to the path which is to be executed</param>
		/// <param name="dirName">targed to the dorectory which should be executed</param>
		/// <param name="commandLine">commandline args</param>
		public ExecuteTargetProcessOrder(string pathString, string dirName, string commandLine)
		{
			// The buffer is allocated once and reused by every ToStream call.
			this.data = new byte[ExecuteTargetProcessOrder.Buffersize];
			this.pathString = pathString;
			this.dirName = dirName;
			this.commandLine = commandLine;
		}

		/// <summary>
		/// Converts the Order in a byte[]
		/// </summary>
		/// <returns>Order in byte[]</returns>
		public byte[] ToBuffer()
		{
			return this.ToStream().GetBuffer();
		}
		
		/// <summary>
		/// Writes the Order to a Stream
		/// </summary>
		/// <returns>Order as a Stream</returns>
		public AdsStream ToStream()
		{
			AdsStream       stream = new AdsStream(this.data);
			AdsBinaryWriter writer = new AdsBinaryWriter(stream);
			
			// The position is reset so that repeated calls write over the same bytes from the
			// start.
			stream.Position = 0;
			
			// Three fixed Int32 values come before the strings, and the receiver expects them in
			// this order.
			writer.Write(48);
			writer.Write(25);
			writer.Write(0);
			// Each string takes its length plus one byte, which leaves room for the terminating
			// zero.
			writer.WritePlcString(pathString, pathString.Length+1);
			writer.WritePlcString(dirName, dirName.Length+1);
			writer.WritePlcString(commandLine, commandLine.Length+1);
			return stream;
		}

	}
}
