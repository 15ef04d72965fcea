namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 升级交接文件
    /// </summary>
    public class UpdateCommFile
    {
        /// <summary>
        /// 补丁列表、安装包列表、通知列表的文件名
        /// </summary>
        public static readonly string[] UPDATE_FILES = { "PatchList.xml", "Packages.xml", "InformList.xml" };
    }
}
