using System;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 通知信息
    /// </summary>
    public struct InformInfo
    {
        /// <summary>
        /// 通知标题
        /// </summary>
        public string Title;

        /// <summary>
        /// 通知内容
        /// </summary>
        public string Content;

        /// <summary>
        /// 发布日期
        /// </summary>
        public DateTime ReleaseDate;

        /// <summary>
        /// 初始化通知信息，字符串为空
        /// </summary>
        public InformInfo(bool init)
        {
            Title = "";
            Content = "";
            ReleaseDate = DateTime.MinValue;
        }
    }
}
