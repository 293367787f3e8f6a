using System.Collections;

namespace Framework.Manager
{
    /// <summary>
    /// Names of the plot md5 lists and the chapters whose plots ship in the package; starts the
    /// plot manager once the game has entered.
    /// </summary>
    public class EditorPlot
    {
        static EditorPlot instance;

        public static EditorPlot Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EditorPlot();
                }
                return instance;
            }
        }

        /// <summary>
        /// Local list persistentDataPath/PlotMd5.txt, and the server list at WebUrl + "PlotMd5".
        /// </summary>
        public string m_strPlotMd5FileName = "PlotMd5";

        /// <summary>
        /// Local list of the plots downloaded since the last complete run.
        /// </summary>
        public string m_strPlotCloneMd5FileName = "PlotCloneMd5";

        /// <summary>
        /// Chapters whose plots ship in the package: none here.
        /// </summary>
        public int[] m_arrChapterID = new int[0];

        /// <summary>
        /// Reads the local plot lists and starts fetching the server list (PlotManager.Init).
        /// </summary>
        public IEnumerator BuildPlotMd5IE()
        {
            yield return null;
            PlotManager.Instance.Init();
        }
    }
}
