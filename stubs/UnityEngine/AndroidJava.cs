// Stand-in for Unity's bridge to Java (UnityEngine), not Unity itself: a Java class is the C# class of the
// same name in this assembly (stubs/Android; a $ names a nested class), called by name through reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal object m_object;
        internal Type m_type;

        internal AndroidJavaObject(object _object) { m_object = _object; m_type = _object.GetType(); }
        protected AndroidJavaObject() { }

        public void Call(string methodName, params object[] args) { f_Invoke(m_object, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return f_Result<T>(f_Invoke(m_object, methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { f_Invoke(null, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return f_Result<T>(f_Invoke(null, methodName, args)); }
        public T GetStatic<T>(string fieldName) { return f_Result<T>(m_type.GetField(fieldName).GetValue(null)); }

        object f_Invoke(object _target, string _name, object[] _args)
        {
            object[] args = _args.Select(a => a is AndroidJavaObject j ? j.m_object : a).ToArray();
            // Picks the first method matching the name, static-ness and argument count without
            // checking argument types, and a miss throws InvalidOperationException, where Unity
            // matches the Java signature and throws an AndroidJavaException.
            MethodInfo m = m_type.GetMethods().First(mi => mi.Name == _name && mi.IsStatic == (_target == null) && mi.GetParameters().Length == args.Length);
            return m.Invoke(_target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static T f_Result<T>(object _result)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)(_result == null ? null : new AndroidJavaObject(_result)) : (T)_result;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { m_type = typeof(AndroidJavaClass).Assembly.GetType(className.Replace('$', '+'), true); }
    }
}
