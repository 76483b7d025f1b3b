/*
 * Holds the fixed OSS endpoint and credentials, and picks the image URL prefix and the bucket name
 * from the static SettingType switch. SettingType is a mutable static, so each read of
 * ImageYunHead or OssClientBucketName uses its value at that moment. Changing it at runtime
 * redirects later uploads and image links.
 */
namespace CallaLio.Client.Commons.Settings
{
    public class AliyunSetting
    {
        /// <summary>
        /// Aliyun节点
        /// </summary>
        public const string AliyunEndpoint = "http://oss-cn-beijing.aliyuncs.com";
        /// <summary>
        /// AliyunKey
        /// </summary>
        public const string AliyunAccessId = "YOUR_ACCESS_KEY_ID";
        /// <summary>
        /// AliyunKey
        /// </summary>
        public const string AliyunAccessKey = "YOUR_ACCESS_KEY_SECRET";
        /// <summary>
        /// 1:Dev ,2:Test, 3:Release
        /// </summary> 
        public static int SettingType = 1;


        public static string ImageYunHead
        {
            get
            {
                // Any value other than 1 or 2, including 0 or a negative number, falls through to
                // the release prefix.
                if (SettingType == 1)
                {
                    return "http://img-dev.shopimages.example/";
                }
                else if (SettingType == 2)
                {
                    return "http://img-test.shopimages.example/";
                }
                else
                {
                    return "http://img.shopimages.example/";
                }
            }
        }

        public static string ImageYunEnd
        {
            get
            {
                return "@!400w-400h";
            }
        }


        /// <summary>
        /// OSS存储空间名称
        /// </summary>
        public static string OssClientBucketName
        {
            get
            {
                // Same three-way choice as ImageYunHead: 1 and 2 each pick their own bucket, and
                // every other value picks the release bucket.
                if (SettingType == 1)
                {
                    return "shop-image";
                }
                else if (SettingType == 2)
                {
                    return "shop-img-test";
                }
                else
                {
                    return "shop-img-source";
                }
            }
        }
    }
}
