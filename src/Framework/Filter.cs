/*
 * Keeps one shared sensitive-word filter for the process and passes every query to a trie-based
 * matcher. Init builds a new trie from a tab-separated word list loaded as a TextAsset under the
 * config folder, and HasBadWord, FindOne, FindAll and Replace then search or mask text with it, so
 * Init must run before any query.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /************************************************************************/
    /*单例模式 文字屏蔽                                                        */
    /************************************************************************/
    public class Filter
    {
        private static Filter _instance;
        /// <summary>
        /// Created anew by each Init call, so queries before Init meet a null matcher and a second
        /// Init discards the words loaded earlier.
        /// </summary>
        private TrieFilter _trieFilter;
        private readonly string _configPath = "ResExport/Config/";

        private Filter() {}
   
        //线程同步锁
        private static readonly object _lock = new object();

        //单例
        public static Filter Instance
        {
            get
            {
                if(_instance == null)   
                {//如果实例还没创建，则加锁
                    lock(_lock)
                    {
                        // The second check inside the lock keeps two threads that both saw null at
                        // the first check from each creating an instance.
                        if(_instance == null)
                        {
                            _instance = new Filter();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 加载敏感词
        /// </summary>
        public void Init(string fileName)
        {
            _trieFilter = new TrieFilter();
            var path = _configPath + fileName;
            var text = ((TextAsset)Util.LoadResource(path)).text;
            if(string.IsNullOrEmpty(text))
            {
                DBG.DEBUG_MSG("加载屏蔽字错误");
            }
            else
            {
                DBG.DEBUG_MSG("加载屏蔽字成功");
            }
            // Words are split on tab characters and every piece, including empty ones between
            // adjacent tabs, goes to AddKey; the split runs whether the log above reported failure
            // or success.
            var array = text.Split('\t');
            for(int i=0; i<array.Length; i++)
            {
                _trieFilter.AddKey(array[i]);
            }
        }

        //检查text是否命中关键字中的一个
        public bool HasBadWord(string text)
        {
            return _trieFilter.HasBadWord(text);
        }

        //只返回第一个命中的keyword
        public string FindOne(string text)
        {
            return _trieFilter.FindOne(text);
        }

        //全匹配,返回全部命中keyword
        public IEnumerable<string> FindAll(string text)
        {
            return _trieFilter.FindAll(text);
        }

        //替换文本中的敏感词为指定字符
        public string Replace(string text, char c='*')
        {
            return _trieFilter.Replace(text, c);;
        }
    }
}
