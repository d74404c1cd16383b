// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass). The Android runtime and the
// ad SDK behind it are not rebuilt: each call is logged through Debug.Log and hands back a plain
// object; no ad is shown.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string label;
        public AndroidJavaObject(string className) { label = className; }
        public void Call(string methodName, params object[] args) => Debug.Log($"[java] {label}.{methodName}({string.Join(", ", args)})");
        public void Dispose() { }
        public override string ToString() => label;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(this + "." + fieldName);
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(this + "." + methodName + "()");
        }
    }
}
