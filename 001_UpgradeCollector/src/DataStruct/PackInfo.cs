using System;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 安装包信息
    /// </summary>
    public struct PackInfo
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;

        /// <summary>
        /// 版本名称
        /// </summary>
        public string Ver;

        /// <summary>
        /// 版本数值(如20315)
        /// </summary>
        public string VNum;

        /// <summary>
        /// 序号
        /// </summary>
        public string SN;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize;

        /// <summary>
        /// 下载地址
        /// </summary>
        public string PackUrl;

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseTime;

        /// <summary>
        /// 是否试用版
        /// </summary>
        public bool Trial;

        /// <summary>
        /// SHA1校验值
        /// </summary>
        public string SHA1;

        /// <summary>
        /// 文件类型
        /// </summary>
        public UpgradeFileType FileType;

        /// <summary>
        /// 版本日志地址
        /// </summary>
        public string NoteUrl;

        /// <summary>
        /// 简述
        /// </summary>
        public string Sketch;

        /// <summary>
        /// 版本数值，VNum 转成的数字，不是数字时为0
        /// </summary>
        public int VNUM
        {
            get
            {
                int num;
                return int.TryParse(VNum, out num) ? num : 0;
            }
        }

        /// <summary>
        /// 初始化安装包信息，字符串为空，类型为其它文件
        /// </summary>
        public PackInfo(bool init)
        {
            FileName = "";
            Ver = "";
            VNum = "";
            SN = "";
            FileSize = 0;
            PackUrl = "";
            ReleaseTime = DateTime.MinValue;
            Trial = false;
            SHA1 = "";
            FileType = UpgradeFileType.OtherFile;
            NoteUrl = "";
            Sketch = "";
        }
    }
}
