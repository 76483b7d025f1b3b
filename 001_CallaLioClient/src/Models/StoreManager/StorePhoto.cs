using System;
using System.Windows.Media.Imaging;

namespace CallaLio.Client.Models.StoreManager
{
    /// <summary>
    /// 门店照片信息
    /// </summary>
    public class StorePhoto
    {
        /// <summary>
        /// 文件名(完整路径）
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 是否云端图片
        /// </summary>
        public bool IsYunImage { get; set; }

        /// <summary>
        /// Image的BitmapImage
        /// </summary>
        public BitmapImage BmpImageSource { get; set; }

        /// <summary>
        /// 门店照片ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Each photo gets a new GUID string as its Id, so Id is never null and never repeats
        /// across instances even before it is saved.
        /// </summary>
        public StorePhoto()
        {
            Id = System.Guid.NewGuid().ToString();
        }
    }
}
