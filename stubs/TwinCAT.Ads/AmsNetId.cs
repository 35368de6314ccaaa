// Stand-in for the ADS client library's AmsNetId: the ADS client library and the controller's
// ADS router, which would report the local net id, are not used here.
namespace TwinCAT.Ads
{
	public class AmsNetId
	{
		private readonly byte[] bytes;

		/// <summary>
		/// The local router's net id; without a router this is 127.0.0.1.1.1.
		/// </summary>
		public static readonly AmsNetId Local = new AmsNetId(new byte[] { 127, 0, 0, 1, 1, 1 });

		private AmsNetId(byte[] bytes)
		{
			this.bytes = bytes;
		}

		/// <summary>
		/// The dotted form of the six numbers.
		/// </summary>
		public override string ToString()
		{
			return string.Join(".", bytes);
		}
	}
}
