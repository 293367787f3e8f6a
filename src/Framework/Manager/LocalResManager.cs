/*
 * A lazily created singleton whose CopyLocalFile starts the ZipManager download when
 * AppConst.isUseResZip is set, and otherwise only writes a debug message.
 */
using Framework;
using UnityEngine;


namespace Framework.Manager
{
    public class LocalResManager
    {

        static LocalResManager instance;
        public static LocalResManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LocalResManager();

                }
                return instance;
            }
        }




        /// <summary>
        /// 拷贝本地文件到 persistentDataPath
        /// </summary>
        public void CopyLocalFile()
        {
            if (AppConst.isUseResZip)
            {
                ZipManager.Instance.StartDownload();
            }
            else
            {
                DBG.DEBUG_MSG("m_listClientBundleMD5  count ");
            }
        }


    }
}
