/*
 * Turns an int into its four bytes with BitConverter, in the machine's own byte order.
 */
namespace GCN {
public static class GCNpublicFunctions {
	
	//-------------------------------------------------------------------------------
	public static byte[] intToBytes(int value)
	{
		return System.BitConverter.GetBytes(value);
	}//end intToBytes
	
}//end GCNpublicFunctions

}
