/*
 * Contract for turning short arrays into byte arrays with Encode and back with Decode.
 */
namespace MoPhoGames.USpeak.Codec
{
    public interface ICodec
    {
        byte[] Encode(short[] data);
        short[] Decode(byte[] data);
    }
}
