/*
 * Maps text keys to the program's Chinese interface strings, held in one static Hashtable. The
 * static constructor fills the table once, before Text is first used, and nothing changes it
 * afterwards. Text returns the string for a key, or an empty string for an unknown key. Entries
 * with "{0}" are format strings that callers complete with string.Format, as Helper_Yupoo does
 * with a page number for Caption_PageCategory.
 */
using System.Collections;

namespace MeldeBex
{
    public class UIText
    {
        /// <summary>
        /// Written only by InitDict. Keys are case-sensitive strings, so a new text needs a line in
        /// InitDict and the exact same key at its callers.
        /// </summary>
        private static Hashtable htDict;

        /// <summary>
        /// Runs once, before the first use of UIText, so Text never sees an unfilled table.
        /// </summary>
        static UIText()
        {
            InitDict();
        }

        private static void InitDict()
        {
            htDict = new Hashtable();
            htDict["Caption_Form"] = "示例相册批量下载工具－又拍相册版(photo-tool.example)－业务联系QQ：10000000";
            htDict["Caption_QuickUrl"] = "输入地址，快速增加相册";
            htDict["Caption_BeginCategory"] = "开始更新{0}的分类";
            htDict["Caption_PageCategory"] = "采集第{0}页分类数据";
            htDict["Caption_EndCategory"] = "更新{0}的分类完成";
            htDict["Caption_LoadCategoryCover"] = "加载分类封面图片";
            htDict["Caption_UpdateLocalCategory"] = "更新本地数据";
            htDict["Caption_BeginPhoto"] = "开始下载{0}的图片";
            htDict["Caption_PagePhoto"] = "下载第{0}页图片";
            htDict["Caption_EndPhoto"] = "下载{0}的图片完成";


            htDict["Info_Exit"] = "确定要退出程序？";
            htDict["Info_AlbumNoTitle"] = "无法获取相册标题，是否增加？";
            htDict["Info_AlbumAddSucc"] = "{0}的相册增加成功！";
            htDict["Info_AlbumDelete"] = "是否要删除该相册？";
            htDict["Info_AlbumDeletePhoto"] = "是否要删除该相册已经下载的所有图片？";
            htDict["Info_AlbumCategoryCancel"] = "分类页面获取中止";
            htDict["Info_AlbumCategoryUpdateDone"] = "分类更新完成，是否转到该相册的分类？";
            htDict["Info_CategoryDelete"] = "是否要删除选择的分类？";
            htDict["Info_CategoryDeletePhoto"] = "是否要删除该分类已经下载的所有图片？";
            htDict["Info_CategoryDownloadSucc"] = "分类图片下载完成！";
            htDict["Info_CategoryDownloadCancel"] = "分类页面获取中止";
            htDict["Info_RegSucc"] = "注册成功！";
            htDict["Info_ToolDone"] = "图片处理完成，是否转到保存图片的目录？";

            htDict["Error_AlbumNotSupport"] = "暂时不支持此相册！";
            htDict["Error_AlbumUrlNeed"] = "请输入相册地址！";
            htDict["Error_AlbumUrlExists"] = "相册地址已经存在！";
            htDict["Error_AlbumIndexFailed"] = "相册首页获取失败！";
            htDict["Error_AlbumCategoryFailed"] = "分类页面获取失败";
            htDict["Error_AlbumPhotoFailed"] = "图片页面获取失败";
            htDict["Error_LV_AlbumNone"] = "请选择一个相册";
            htDict["Error_LV_CategoryNone"] = "请选择分类";
            htDict["Error_LV_PhotoNone"] = "请选择图片";
            htDict["Error_DirNone"] = "还没有下载图片或者找不到下载目录！";
            htDict["Error_LoginFailed"] = "登录失败，用户名或者密码错误！";
            htDict["Error_UsernameNeed"] = "请输入用户名！";
            htDict["Error_PasswordNeed"] = "请输入密码！";
            htDict["Error_QQNeed"] = "请输入QQ号码！";
            htDict["Error_TelNeed"] = "请输入手机号码！";
            htDict["Error_EmailNeed"] = "请输入Email！";
            htDict["Error_RegDupFailed"] = "用户名已经存在，注册失败！";
            htDict["Error_RegFailed"] = "注册失败！";
            htDict["Error_ThunderNone"] = "没有检测到迅雷，无法使用该功能！";
            htDict["Error_ToolOutputDirNone"] = "请选择图片保存路径！";
            htDict["Error_ToolRenameExprNone"] = "请输入重命名的名称表达式！";

            htDict["Url_Homepage"] = @"http://www.photo-tool.example/";
        }

        /// <summary>
        /// 根据关键字返回文本
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Text(string key)
        {
            // An unknown key gives an empty string rather than an exception. A mistyped key
            // therefore shows up as a blank caption or message, and string.Format on it yields an
            // empty string.
            if (htDict.ContainsKey(key))
                return htDict[key].ToString();
            else
                return string.Empty;
        }
    }
}
