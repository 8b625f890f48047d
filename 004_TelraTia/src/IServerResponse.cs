/*
 * Reply contract: an operation name, an error code and JSON-text data.
 */
namespace TelraTia
{
    public interface IServerResponse
    {
        string OperationCode { get; set; }
        string ErrorCode { get; set; }
        string Data { get; set; }
    }
}
