// Stand-in for UnityScript's runtime (UnityScript.Lang): the Array class and UnityBuiltins that
// the converted scripts call. Only those members.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();
        public void Push(object value) { items.Add(value); }
        public int length { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(object value)
        {
            float f;
            return float.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : float.NaN;
        }
    }
}
