// Stand-in for UnityScript's runtime (UnityScript.Lang): the Array class that level_select_init
// calls. Only those members.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();
        public void Push(object value) { items.Add(value); }
        public int length { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
