/*
 * Request contract: an operation name, a user id and data as JSON text.
 */
namespace TelraTia
{
    public interface IClientRequest
    {
        string OperationCode { get; set; }
        long UserId { get; set; }
        string Data { get; set; }
    }
}
