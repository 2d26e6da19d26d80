// Stand-in for the engine's Android JNI bridge: there is no Android device or Java VM here. Each
// object has its Java class name and records the calls made on it; a call with no result, such
// as startActivity, writes one line naming the object and its arguments with their calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className) { this.className = className; }

        /// <summary>A string field reads as its qualified name; an object field is a new bridge object named after it.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)(className + "." + fieldName);
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        /// <summary>Records the call and returns this object, as an Intent's setters return the Intent.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(this + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose() { }

        public override string ToString()
        {
            return calls.Count == 0 ? className : className + " {" + string.Join(", ", calls) + "}";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
