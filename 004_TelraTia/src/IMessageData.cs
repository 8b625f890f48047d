/*
 * Declares an interface with no members; implementing it needs no code.
 */
namespace TelraTia
{
    public interface IMessageData
    {
    }
}
