using System;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 补丁信息
    /// </summary>
    public struct PatchInfo
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public UpgradeFileType FileType;

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize;

        /// <summary>
        /// 序号
        /// </summary>
        public string SN;

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version;

        /// <summary>
        /// 补丁描述
        /// </summary>
        public string Note;

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseTime;

        /// <summary>
        /// SHA1校验值
        /// </summary>
        public string SHA1;

        /// <summary>
        /// 下载地址
        /// </summary>
        public string Url;

        /// <summary>
        /// 初始化补丁信息，字符串为空，类型为其它文件
        /// </summary>
        public PatchInfo(bool init)
        {
            FileType = UpgradeFileType.OtherFile;
            FileName = "";
            FilePath = "";
            FileSize = 0;
            SN = "";
            Version = "";
            Note = "";
            ReleaseTime = DateTime.MinValue;
            SHA1 = "";
            Url = "";
        }
    }
}
