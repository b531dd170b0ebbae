using System;
using System.IO;
using System.Security.Cryptography;

namespace MACFEntity
{
    /// <summary>
    /// 唯一资源
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// 资源文件格式支持
        /// </summary>
        public enum EnumResourceType
        {
            /// <summary>
            /// 未知
            /// </summary>
            UNKNOW,
            /// <summary>
            /// 位图
            /// </summary>
            JPG,
            /// <summary>
            /// 位图 
            /// </summary>
            PNG,
            /// <summary>
            /// 矢量图 
            /// </summary>
            SVG,
            /// <summary>
            /// 声音 
            /// </summary>
            MIDI,
            /// <summary>
            /// 声音 
            /// </summary>
            WAVE,
            /// <summary>
            /// 声音 
            /// </summary>
            MP3
        }
        /// <summary>
        /// 资源文件格式
        /// </summary>
        public EnumResourceType ResourceType { get { 
            // The type comes only from the file extension; a missing path gives UNKNOW.
            if(string.IsNullOrEmpty(resourcePath))
            {
                return EnumResourceType.UNKNOW;
            }
            try
            {
                // Enum.Parse is case-sensitive, hence the upper-casing: "a.png" gives PNG. The usual
                // short forms stand for their names: "a.wav" gives WAVE, "a.mid" MIDI, "a.jpeg" JPG. An
                // extension with no matching name makes Parse throw and yields UNKNOW.
                string extension = Path.GetExtension(resourcePath).Replace(".","").ToUpperInvariant();
                extension = extension == "WAV" ? "WAVE" : extension == "MID" ? "MIDI" : extension == "JPEG" ? "JPG" : extension;
                return (EnumResourceType)Enum.Parse(typeof(EnumResourceType), extension);
            }
            catch {
                return EnumResourceType.UNKNOW;
            }
        } }
        /// <summary>
        /// A 16-byte vector kept with each resource; it starts as all zeros.
        /// </summary>
        private byte[] defauleVector = new byte[16];
        /// <summary>
        /// 当前资源文件向量
        /// </summary>
        public byte[] DefauleVector
        {
            get { return defauleVector; }
            set { defauleVector = value; }
        }

        /// <summary>
        /// 资源长度
        /// </summary>
        public uint ResourceLength { get { return Convert.ToUInt32(ResourceData?.Length ?? 0); } }

        /// <summary>
        /// 当前资源文件摘要
        /// </summary>
        public byte[] ResourceHashData { get { byte[] resourceData = ResourceData; return resourceData == null ? null : MD5.HashData(resourceData); } }

        /// <summary>
        /// 当前资源数据
        /// </summary>
        public byte[] ResourceData
        {
            get
            {
                try
                {
                    // The file is opened for reading on every access and shares reads with other
                    // openers.
                    using (FileStream fileStream = new FileStream(ResourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        byte[] resourceData = new byte[fileStream.Length];
                        // A single Read call is trusted to fill the buffer; the array is sized
                        // from the stream length.
                        fileStream.Read(resourceData, 0, resourceData.Length);

                        return resourceData;
                    }
                }
                catch { return null; }
            }
        }

        private string resourcePath = string.Empty;
        /// <summary>
        /// 资源路径
        /// </summary>
        public string ResourcePath
        {
            get { return resourcePath; }
            set { resourcePath = value; }
        }
    }
}
