namespace Model
{
    /// <summary>
    /// Respone response dữ liệu Launcher -> Server
    /// </summary>
    public class PingResponse
    {
        /// <summary>
        /// Gửi thông tin thành công
        /// </summary>
        public const int SUCCESS = 1;
        /// <summary>
        /// Gửi thông tin thất bại
        /// </summary>
        public const int FAILED = 0;
        /// <summary>
        /// Token không tồn tại
        /// </summary>
        public const int TOKEN_NOT_EXISTED = -1;
    }
}
