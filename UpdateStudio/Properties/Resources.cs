namespace UpdateStudio.Properties
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   强类型资源类，用于查找本地化字符串等。
    /// </summary>

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }
        internal static string AccessFailure
        {
            get
            {
                return ResourceManager.GetString("AccessFailure", resourceCulture);
            }
        }
        internal static string AccessSuccess
        {
            get
            {
                return ResourceManager.GetString("AccessSuccess", resourceCulture);
            }
        }
        internal static string AccessTimeOut
        {
            get
            {
                return ResourceManager.GetString("AccessTimeOut", resourceCulture);
            }
        }
        internal static Icon App
        {
            get
            {
                return (Icon)ResourceManager.GetObject("App", resourceCulture);
            }
        }
        internal static string CompleteFinished
        {
            get
            {
                return ResourceManager.GetString("CompleteFinished", resourceCulture);
            }
        }
        internal static string CompleteTitle
        {
            get
            {
                return ResourceManager.GetString("CompleteTitle", resourceCulture);
            }
        }
        internal static string ConnectFailureMessage
        {
            get
            {
                return ResourceManager.GetString("ConnectFailureMessage", resourceCulture);
            }
        }
        internal static string ConnectSetupTitleContent
        {
            get
            {
                return ResourceManager.GetString("ConnectSetupTitleContent", resourceCulture);
            }
        }
        internal static string ConnectSuccessMessage
        {
            get
            {
                return ResourceManager.GetString("ConnectSuccessMessage", resourceCulture);
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static string DownloadListTitleContent
        {
            get
            {
                return ResourceManager.GetString("DownloadListTitleContent", resourceCulture);
            }
        }
        internal static string DownloadRetry
        {
            get
            {
                return ResourceManager.GetString("DownloadRetry", resourceCulture);
            }
        }
        internal static string FileOccupation
        {
            get
            {
                return ResourceManager.GetString("FileOccupation", resourceCulture);
            }
        }
        internal static string FormatException
        {
            get
            {
                return ResourceManager.GetString("FormatException", resourceCulture);
            }
        }
        internal static string HasUpdateContent
        {
            get
            {
                return ResourceManager.GetString("HasUpdateContent", resourceCulture);
            }
        }
        internal static string HasUpdateTitle
        {
            get
            {
                return ResourceManager.GetString("HasUpdateTitle", resourceCulture);
            }
        }
        internal static string IOExceptionAndRestartComputerMessage
        {
            get
            {
                return ResourceManager.GetString("IOExceptionAndRestartComputerMessage", resourceCulture);
            }
        }
        internal static string LoadConfigFileFailure
        {
            get
            {
                return ResourceManager.GetString("LoadConfigFileFailure", resourceCulture);
            }
        }
        internal static string LoadConfigFileFailureMessage
        {
            get
            {
                return ResourceManager.GetString("LoadConfigFileFailureMessage", resourceCulture);
            }
        }
        internal static string NotHasUpdate
        {
            get
            {
                return ResourceManager.GetString("NotHasUpdate", resourceCulture);
            }
        }
        internal static string NotHasUpdateAlready
        {
            get
            {
                return ResourceManager.GetString("NotHasUpdateAlready", resourceCulture);
            }
        }
        internal static string NotHasUpdateContent
        {
            get
            {
                return ResourceManager.GetString("NotHasUpdateContent", resourceCulture);
            }
        }
        internal static string OperationCancel
        {
            get
            {
                return ResourceManager.GetString("OperationCancel", resourceCulture);
            }
        }
        internal static string OperationClose
        {
            get
            {
                return ResourceManager.GetString("OperationClose", resourceCulture);
            }
        }
        internal static string OperationComplete
        {
            get
            {
                return ResourceManager.GetString("OperationComplete", resourceCulture);
            }
        }
        internal static string OperationForceClose
        {
            get
            {
                return ResourceManager.GetString("OperationForceClose", resourceCulture);
            }
        }
        internal static string OperationNext
        {
            get
            {
                return ResourceManager.GetString("OperationNext", resourceCulture);
            }
        }
        internal static string OperationOk
        {
            get
            {
                return ResourceManager.GetString("OperationOk", resourceCulture);
            }
        }
        internal static string OperationRestart
        {
            get
            {
                return ResourceManager.GetString("OperationRestart", resourceCulture);
            }
        }
        internal static string OperationUpdate
        {
            get
            {
                return ResourceManager.GetString("OperationUpdate", resourceCulture);
            }
        }
        internal static string OperationWait
        {
            get
            {
                return ResourceManager.GetString("OperationWait", resourceCulture);
            }
        }
        internal static string Password
        {
            get
            {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        internal static string ProcessCloseFailMessage
        {
            get
            {
                return ResourceManager.GetString("ProcessCloseFailMessage", resourceCulture);
            }
        }
        internal static string ProcessTipTitle
        {
            get
            {
                return ResourceManager.GetString("ProcessTipTitle", resourceCulture);
            }
        }
        internal static string ProxyAddress
        {
            get
            {
                return ResourceManager.GetString("ProxyAddress", resourceCulture);
            }
        }
        internal static string ProxyNotUseCheck
        {
            get
            {
                return ResourceManager.GetString("ProxyNotUseCheck", resourceCulture);
            }
        }
        internal static string ProxyPort
        {
            get
            {
                return ResourceManager.GetString("ProxyPort", resourceCulture);
            }
        }
        internal static string ProxyUseCustomCheck
        {
            get
            {
                return ResourceManager.GetString("ProxyUseCustomCheck", resourceCulture);
            }
        }
        internal static string ProxyUseIECheck
        {
            get
            {
                return ResourceManager.GetString("ProxyUseIECheck", resourceCulture);
            }
        }
        internal static string ProxyUseUserNameCheck
        {
            get
            {
                return ResourceManager.GetString("ProxyUseUserNameCheck", resourceCulture);
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("UpdateStudio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }
        internal static string RestartCompleteMessage
        {
            get
            {
                return ResourceManager.GetString("RestartCompleteMessage", resourceCulture);
            }
        }
        internal static string RestartComputerMessage
        {
            get
            {
                return ResourceManager.GetString("RestartComputerMessage", resourceCulture);
            }
        }
        internal static string RestartFailMessage
        {
            get
            {
                return ResourceManager.GetString("RestartFailMessage", resourceCulture);
            }
        }
        internal static string RestartFailMessageTitle
        {
            get
            {
                return ResourceManager.GetString("RestartFailMessageTitle", resourceCulture);
            }
        }
        internal static string SearchFailInfo
        {
            get
            {
                return ResourceManager.GetString("SearchFailInfo", resourceCulture);
            }
        }
        internal static string SearchFailTitleContent
        {
            get
            {
                return ResourceManager.GetString("SearchFailTitleContent", resourceCulture);
            }
        }
        internal static string SearchTitleContent
        {
            get
            {
                return ResourceManager.GetString("SearchTitleContent", resourceCulture);
            }
        }
        internal static string ShowContent
        {
            get
            {
                return ResourceManager.GetString("ShowContent", resourceCulture);
            }
        }
        internal static string ShowDetail
        {
            get
            {
                return ResourceManager.GetString("ShowDetail", resourceCulture);
            }
        }
        internal static string TestProxy
        {
            get
            {
                return ResourceManager.GetString("TestProxy", resourceCulture);
            }
        }
        internal static string ThanksForUseTitle
        {
            get
            {
                return ResourceManager.GetString("ThanksForUseTitle", resourceCulture);
            }
        }
        internal static string TipsFinished
        {
            get
            {
                return ResourceManager.GetString("TipsFinished", resourceCulture);
            }
        }
        internal static string TipsPosText
        {
            get
            {
                return ResourceManager.GetString("TipsPosText", resourceCulture);
            }
        }
        internal static string TrustFailureMessage
        {
            get
            {
                return ResourceManager.GetString("TrustFailureMessage", resourceCulture);
            }
        }
        internal static string UpdateFileDescription
        {
            get
            {
                return ResourceManager.GetString("UpdateFileDescription", resourceCulture);
            }
        }
        internal static string UpdateListCannotDownload
        {
            get
            {
                return ResourceManager.GetString("UpdateListCannotDownload", resourceCulture);
            }
        }
        internal static string UpdatingFailureMessage
        {
            get
            {
                return ResourceManager.GetString("UpdatingFailureMessage", resourceCulture);
            }
        }
        internal static string UpdatingTitle
        {
            get
            {
                return ResourceManager.GetString("UpdatingTitle", resourceCulture);
            }
        }
        internal static string UserName
        {
            get
            {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        internal static string WelAppDescription
        {
            get
            {
                return ResourceManager.GetString("WelAppDescription", resourceCulture);
            }
        }
        internal static string WelNextTip
        {
            get
            {
                return ResourceManager.GetString("WelNextTip", resourceCulture);
            }
        }
        internal static string WelSetupAdvance
        {
            get
            {
                return ResourceManager.GetString("WelSetupAdvance", resourceCulture);
            }
        }
        internal static string WelTitle
        {
            get
            {
                return ResourceManager.GetString("WelTitle", resourceCulture);
            }
        }
        internal static string WelTitleContent
        {
            get
            {
                return ResourceManager.GetString("WelTitleContent", resourceCulture);
            }
        }
        internal static string WelUseContent
        {
            get
            {
                return ResourceManager.GetString("WelUseContent", resourceCulture);
            }
        }
        internal static string XmlUpList
        {
            get
            {
                return ResourceManager.GetString("XmlUpList", resourceCulture);
            }
        }
    }
}
