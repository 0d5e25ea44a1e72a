/*
 * One server endpoint. ConfigInfo keeps a shared instance whose address is null and port 0 until
 * they are set.
 */
using System.Net;

public class ServerAddress
{
    public IPAddress ServerIPAddress;
    public int ServerPort;
}
