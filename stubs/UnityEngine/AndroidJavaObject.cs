// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass): the device is not
// rebuilt. A Java class name is answered by the C# class in stubs/Android/ that carries its
// [JavaClass] name; calls, fields and static members are dispatched to it by name and argument
// count. A class or member nobody wrote answers the default value and says so in the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Names the Java class a stand-in class in stubs/Android/ answers for.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class AndroidJavaObject : IDisposable
    {
        private static Dictionary<string, Type> classes;

        private readonly string className;
        private readonly Type type;
        private readonly object target;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            type = Find(className);
            if (type != null)
            {
                object[] values = Unwrap(args);
                ConstructorInfo constructor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == values.Length);
                // An unknown class, or one with no constructor taking that many arguments, leaves
                // no target and throws nothing here, unlike Unity, which throws
                // AndroidJavaException when the Java class or constructor is missing.
                target = constructor != null ? constructor.Invoke(Convert(constructor.GetParameters(), values)) : null;
            }
        }

        protected AndroidJavaObject(string className, Type type, object target)
        {
            this.className = className;
            this.type = type ?? Find(className);
            this.target = target;
        }

        /// <summary>The C# object standing for the Java object (null for a class or a missing one).</summary>
        public object Target => target;

        public void Call(string methodName, params object[] args) => Invoke(methodName, false, args);

        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, false, args));

        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, true, args);

        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, true, args));

        public T Get<T>(string fieldName) => Wrap<T>(Read(fieldName, false));

        public T GetStatic<T>(string fieldName) => Wrap<T>(Read(fieldName, true));

        public void Set<T>(string fieldName, T value) => Write(fieldName, false, value);

        public void SetStatic<T>(string fieldName, T value) => Write(fieldName, true, value);

        /// <summary>
        /// Empty here, whereas Unity's Dispose releases the reference it holds to the Java object.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>Resets the state of every stand-in Java class (called by Engine.Reset).</summary>
        internal static void ResetDevice()
        {
            foreach (Type javaClass in Classes().Values)
            {
                javaClass.GetMethod("Reset", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(null, null);
            }
        }

        private object Invoke(string methodName, bool isStatic, object[] args)
        {
            object[] values = Unwrap(args ?? new object[0]);
            MethodInfo[] candidates = type?.GetMethods(Flags(isStatic)).Where(m => m.Name == methodName && m.GetParameters().Length == values.Length).ToArray() ?? new MethodInfo[0];
            // Overloads are matched by argument count, then by the arguments' runtime types,
            // falling back to the first of that count when none fits; Unity instead picks the Java
            // method by a JNI signature built from the arguments' types.
            MethodInfo method = candidates.FirstOrDefault(m => m.GetParameters().Select((p, i) => values[i] == null || p.ParameterType.IsInstanceOfType(values[i])).All(fits => fits)) ?? candidates.FirstOrDefault();
            // A missing method, or an instance call with no target, logs a warning and gives null
            // here, where Unity throws AndroidJavaException.
            if (method == null || (!isStatic && target == null))
            {
                Missing(methodName);
                return null;
            }
            return method.Invoke(isStatic ? null : target, Convert(method.GetParameters(), values));
        }

        private object Read(string fieldName, bool isStatic)
        {
            MemberInfo member = type?.GetMember(fieldName, Flags(isStatic)).FirstOrDefault();
            if (member is FieldInfo field)
            {
                return field.GetValue(isStatic ? null : target);
            }
            if (member is PropertyInfo property)
            {
                return property.GetValue(isStatic ? null : target);
            }
            Missing(fieldName);
            return null;
        }

        private void Write(string fieldName, bool isStatic, object value)
        {
            MemberInfo member = type?.GetMember(fieldName, Flags(isStatic)).FirstOrDefault();
            if (member is FieldInfo field)
            {
                field.SetValue(isStatic ? null : target, Unwrap(new[] { value })[0]);
                return;
            }
            if (member is PropertyInfo property)
            {
                property.SetValue(isStatic ? null : target, Unwrap(new[] { value })[0]);
                return;
            }
            Missing(fieldName);
        }

        private void Missing(string member)
        {
            string what = type == null ? "class " + className : className + "." + member;
            Debug.LogWarning("AndroidJavaObject: no stand-in for Java " + what + " on this device; answering the default");
        }

        private static BindingFlags Flags(bool isStatic) => BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);

        private static T Wrap<T>(object value)
        {
            if (value == null)
            {
                return default(T);
            }
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) && !(value is AndroidJavaObject))
            {
                string name = value.GetType().GetCustomAttribute<JavaClassAttribute>()?.Name ?? value.GetType().Name;
                return (T)(object)new AndroidJavaObject(name, value.GetType(), value);
            }
            return value is T typed ? typed : (T)System.Convert.ChangeType(value, typeof(T));
        }

        private static object[] Unwrap(object[] args) => args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray();

        private static object[] Convert(ParameterInfo[] parameters, object[] values)
        {
            var converted = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                Type wanted = parameters[i].ParameterType;
                converted[i] = values[i] == null || wanted.IsInstanceOfType(values[i]) ? values[i] : System.Convert.ChangeType(values[i], wanted);
            }
            return converted;
        }

        private static Type Find(string className)
        {
            Classes().TryGetValue(className ?? string.Empty, out Type found);
            return found;
        }

        private static Dictionary<string, Type> Classes()
        {
            if (classes == null)
            {
                classes = new Dictionary<string, Type>();
                foreach (Type candidate in typeof(AndroidJavaObject).Assembly.GetTypes())
                {
                    JavaClassAttribute attribute = candidate.GetCustomAttribute<JavaClassAttribute>();
                    if (attribute != null)
                    {
                        classes[attribute.Name] = candidate;
                    }
                }
            }
            return classes;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null, null)
        {
        }
    }
}
