/*
 * Uploads an image stream to the OSS bucket chosen by AliyunSetting. It returns the object key,
 * which is the folder prefix joined to a timestamp name, or null when the service returns no ETag.
 */
using System;
using System.IO;
using CallaLio.Client.Commons.Settings;
using Aliyun.OpenServices.OpenStorageService;


namespace CallaLio.Client.Commons.Utils
{
    public static class AliyunHelper
    {
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static string UploadImage(string fileName, FileStream stream, string aliyunFolder = AliyunFolder.Common)
        {
            // The key name is local time to four fractional-second digits (18 digits) plus the
            // original extension, e.g. "Common/" + 18 digits + ".png"; two uploads in the same
            // ten-thousandth of a second share a key.
            string currFileName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + Path.GetExtension(fileName);

            ObjectMetadata metadata = new ObjectMetadata();
            string strEx = Path.GetExtension(fileName);
            // The content type is built from the extension, so a.jpg gives image/jpg and a file
            // with no extension gives just image/.
            metadata.ContentType = "image/" + strEx.Replace(".", "");
            metadata.CacheControl = "No-Cache";
            metadata.ContentLength = stream.Length;

            var aliyunClient = new Aliyun.OpenServices.OpenStorageService.OssClient(AliyunSetting.AliyunEndpoint, AliyunSetting.AliyunAccessId, AliyunSetting.AliyunAccessKey);
            var result = aliyunClient.PutObject(AliyunSetting.OssClientBucketName, aliyunFolder + currFileName, stream, metadata);
            if (string.IsNullOrEmpty(result.ETag))
            {
                return null;
            }

            return aliyunFolder + currFileName;

        }
    }

    public class AliyunFolder
    {
        public const string Common = "Common/";
        public const string Service = "service_img/";
    }
}
