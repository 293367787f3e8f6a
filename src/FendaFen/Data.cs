/*
 * Int-keyed dictionary wrapper. Reading a missing key returns default(TVal) instead of throwing.
 * Each write calls PrevCallBack before storing and PostCallBack after, passing the key to both.
 * Entries exposes the live dictionary, so changes made through it skip both callbacks.
 */
using System;
using System.Collections.Generic;

namespace FendaFen
{
    public class Data<TVal>
    {
        Dictionary<int, TVal> data = new Dictionary<int, TVal>();
        public Action<int> PrevCallBack = null;
        public Action<int> PostCallBack = null;

        public TVal this[int key]
        {
            get { return data.ContainsKey(key) ? data[key] : default(TVal); }
            set
            {
                if (PrevCallBack != null) PrevCallBack(key);

                data[key] = value;

                if (PostCallBack != null) PostCallBack(key);
            }
        }

        public Dictionary<int, TVal> Entries { get { return data; } }
    }
}
