/*
 * Maps server video data onto display properties by data contract names; ServerVideo holds the
 * list of Video entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaLio.Client.Models.HomePage
{
    [DataContract]
    public class Video
    {
        [DataMember(Name = "cms_logo")]
        public string ImageSource { get; set; }
        [DataMember(Name = "detail_link_url")]
        public string VideoUrl { get; set; }
        [DataMember(Name = "cms_title")]
        public string VideoName { get; set; }
    }

    [DataContract]
    public class ServerVideo
    {
        [DataMember(Name = "resultListData")]
        public List<Video> Videos { get; set; }

        /// <summary>
        /// Data contract serializers skip this constructor, so a response lacking the list leaves
        /// Videos null.
        /// </summary>
        public ServerVideo()
        {
            Videos = new List<Video>();
        }
    }

}
