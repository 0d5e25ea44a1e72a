/*
 * Builds a machine identifier from the first network interface that has a hardware address and is
 * not loopback, written as dash-separated uppercase hex pairs such as 00-1A-2B-3C-4D-5E.
 */
using System.Text;
using System.Net.NetworkInformation;

class CPhysicalID
{
	public static string GetPhysicalID()
	{
		
		NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
		foreach (NetworkInterface ni in nis )
		{
			PhysicalAddress pa = ni.GetPhysicalAddress();
			byte[] bs = pa.GetAddressBytes();
			if (bs.Length == 0 || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
			{
				continue;
			}
			
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < bs.Length; i++ )
			{
				sb.Append(bs[i].ToString("X2"));
				if (i != bs.Length - 1 )
				{
					sb.Append("-");
				}
			}
			return sb.ToString();
		}
		
		// If every interface is skipped, it returns the first interface's address through
		// PhysicalAddress.ToString, which has no dashes.
		return nis[0].GetPhysicalAddress().ToString();
	}

}
