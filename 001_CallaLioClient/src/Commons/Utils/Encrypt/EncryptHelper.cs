/*
 * Declares an empty public class with no members.
 */
namespace CallaLio.Client.Commons.Utils.Encrypt
{
    public class EncryptHelper
    {
        
    }
}
