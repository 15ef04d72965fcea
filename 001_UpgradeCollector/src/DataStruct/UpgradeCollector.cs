using System.Windows.Forms;
using System.Security.Cryptography;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Core;

namespace UpgradeCollector.DataStruct
{
    #region 【数据定义】
    /// <summary>
    /// DropData is a struct, so assigning it or passing it to a method copies all four fields, and
    /// changing the copy leaves the original as it was. A default instance has every field set to
    /// 0.
    /// </summary>
    public struct DropData
    {
        /// <summary>
        /// x and y are plain ints with no range check here, so they can hold negative values.
        /// </summary>
        public int x;
        public int y;
        /// <summary>
        /// radius and height are also unchecked ints. Any limits on them must be enforced by the
        /// code that fills them in.
        /// </summary>
        public int radius;
        public int height;
    }

    /// <summary>
    /// 展示类型枚举
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// These four values are numbered explicitly like the documented stages below. Keep 0 to 6
        /// unique, because each stage is told apart by its number.
        /// </summary>
        Init = 0,
        UpdateOL = 1,
        Update = 2,
        Modify = 3,
        /// <summary>
        /// 升级检测阶段
        /// </summary>
        Detect = 4,
        /// <summary>
        /// 升级可选阶段
        /// </summary>
        Available = 5,
        /// <summary>
        /// 新版本下载阶段
        /// </summary>
        Download = 6
    }

    /// <summary>
    /// 更新状态
    /// </summary>
    public enum CheckStatus
    {
        /// <summary>
        /// 正在检测升级
        /// </summary>
        Checking = 0,
        /// <summary>
        /// 发现新版本
        /// </summary>
        FindANew = 1,
        /// <summary>
        /// 当前已是最新
        /// </summary>
        CurIsNew = 2,
        /// <summary>
        /// 网络不可用
        /// </summary>
        NetDisable = 3,
        /// <summary>
        /// 服务器错误
        /// </summary>
        ServeceErr = 4,
        /// <summary>
        /// 未知错误
        /// </summary>
        UnknowErr = 5,
        /// <summary>
        /// 正在下载涉及文件
        /// </summary>
        Download = 6,
        /// <summary>
        /// 下载时出错
        /// </summary>
        DownloadErr = 7,
        /// <summary>
        /// 下载停止
        /// </summary>
        DownloadAbort = 15,
        /// <summary>
        /// 正在校验
        /// </summary>
        Valiading = 8,
        /// <summary>
        /// 校验出错
        /// </summary>
        ValidErr = 9,
        /// <summary>
        /// 正在更新文件
        /// </summary>
        Updating = 10,
        /// <summary>
        /// 文件更新出错
        /// </summary>
        UpdatingErr = 11,
        /// <summary>
        /// 取消更新
        /// </summary>
        UpdateCancel = 12,
        /// <summary>
        /// 继续更新
        /// </summary>
        UpdateContinue = 13,
        /// <summary>
        /// 更新完成
        /// </summary>
        Updated = 14,
        /// <summary>
        /// 继续上次未完成更新
        /// </summary>
        ContinueUpdate = 16
    }

    /// <summary>
    /// 升级文件类型枚举
    /// </summary>
    public enum UpgradeFileType
    {
        /// <summary>
        /// 可执行文件
        /// </summary>
        ExecuteFile = 0,
        /// <summary>
        /// 库文件
        /// </summary>
        LibraryFile = 1,
        /// <summary>
        /// 资源文件
        /// </summary>
        ResourceFile = 2,
        /// <summary>
        /// 配置文件
        /// </summary>
        ConfigFile = 3,
        /// <summary>
        /// 数据文件
        /// </summary>
        DataFile = 4,
        /// <summary>
        /// 文档文件
        /// </summary>
        DocumentFile = 5,
        /// <summary>
        /// 升级文件
        /// </summary>
        UpgradeFile = 6,
        /// <summary>
        /// 其它文件
        /// </summary>
        OtherFile = 7
    }

    /// <summary>
    /// 软件类型枚举
    /// </summary>
    public enum SorftwareType
    {
        iFlow = 0,
        /// <summary>
        /// Only iFlow has an explicit value, so the members below count up from it: iFlowH is 1 and
        /// HiMAX_iBeam is 8. Inserting or reordering a member shifts every later value, which
        /// changes the meaning of any number already stored or compared for this enum, so new
        /// products belong at the end.
        /// </summary>
        iFlowH,
        iPost_Processing,
        HiMAX_Sounder,
        HiMAX_SingleSurvey,
        HiMAX_Multibeam,
        HiMAX_UnderPosition,
        HiMAX_Construction,
        HiMAX_iBeam
    }

    /// <summary>
    /// 按钮类型枚举
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// 关闭
        /// </summary>
        Close = 0,
        /// <summary>
        /// 重新检测
        /// </summary>
        ReCheck = 1,
        /// <summary>
        /// 好的
        /// </summary>
        OK = 2,
        /// <summary>
        /// 取消
        /// </summary>
        Cancel = 3,
        /// <summary>
        /// 重新下载
        /// </summary>
        Redownload = 4,
        /// <summary>
        /// 继续
        /// </summary>
        Continue = 5,
        /// <summary>
        /// 重启
        /// </summary>
        Restart = 6
    }
    #endregion
}
