using System;
using System.Collections.Generic;

namespace UpgradeCollector.DataStruct
{
    /// <summary>
    /// 当前软件状态
    /// </summary>
    public struct WareStatus
    {
        /// <summary>
        /// 软件类型
        /// </summary>
        public SorftwareType WareType;

        /// <summary>
        /// 主版本号(如1.2.3)
        /// </summary>
        public string MajorVersion;

        /// <summary>
        /// 次版本号(第四段)
        /// </summary>
        public string SecondVersion;

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime ReleaseTime;

        /// <summary>
        /// 进程名(不含.exe)
        /// </summary>
        public string ProcessName;
    }

    /// <summary>
    /// 升级信息(单例)
    /// </summary>
    public class UpdateInfoSys
    {
        private static UpdateInfoSys _instance;

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static UpdateInfoSys Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UpdateInfoSys();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 当前软件名称
        /// </summary>
        public string CurwareName = "";

        /// <summary>
        /// 当前软件描述
        /// </summary>
        public string WareDescription = "";

        /// <summary>
        /// 升级根目录
        /// </summary>
        public string UpgradeRootUrl = "";

        /// <summary>
        /// 补丁列表
        /// </summary>
        public List<PatchInfo> PatchInfos = new List<PatchInfo>();

        /// <summary>
        /// 通知列表
        /// </summary>
        public List<InformInfo> InformInfos = new List<InformInfo>();

        /// <summary>
        /// 当前软件状态
        /// </summary>
        public WareStatus CurStatus;

        private UpdateInfoSys()
        {
        }
    }
}
