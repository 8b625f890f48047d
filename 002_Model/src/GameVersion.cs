using System;
using System.Security.Cryptography;

namespace Model
{
    /// <summary>
    /// Model game version cho nghiệp vụ upload file cho game, cấu hình trên admin
    /// </summary>
    public class GameVersion
    {
        /// <summary>
        /// Mã phiên bản
        /// </summary>
        public int GameVersionId { get; set; }
        /// <summary>
        /// Tên phiên bản
        /// </summary>
        public String VersionName { get; set; }
        /// <summary>
        /// Miêu tả phiên bản
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Link tải file phiên bản (zip)
        /// </summary>
        public String DownloadLink { get; set; }
        /// <summary>
        /// Trạng thái phiên bản
        /// </summary>
        public Int32 Status { get; set; }
        /// <summary>
        /// Check sum của file zip
        /// </summary>
        public String CheckSumZip { get; set; }
        /// <summary>
        /// Check sum file exe
        /// </summary>
        public String CheckSumExe { get; set; }
        /// <summary>
        /// Tên file thực thi game
        /// </summary>
        public String ExecuteFile { get; set; }
        /// <summary>
        /// Chuỗi đặc biệt truyền vào để mã hóa server gửi request -> game sever nhận và giải mã
        /// </summary>
        public String GameKey { get; set; }
        /// <summary>
        /// Tham số truyền vào file thực thi của game
        /// </summary>
        public String GameArg { get; set; }
        /// <summary>
        /// Đường dẫn thư mục game (backup dùng để xóa file)
        /// </summary>
        public String GameFolder { get; set; }

        /// <summary>
        /// The game this version belongs to. The class declares no separate game id, so this
        /// reference is the only link from a version back to its game. It is declared virtual, so a
        /// derived type may override how the game is fetched, and code reading it should allow for
        /// a null value when no game has been assigned.
        /// </summary>
        public virtual Game Game { get; set; }
    }
}
