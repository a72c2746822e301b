// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject) over a stand-in Android
// device: its activity, package manager and installed packages (none unless a caller adds one).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class AndroidJavaObject {
        internal readonly object target;

        /// <summary>
        /// Unity's public constructor creates a Java object from a class name; this one is internal
        /// and only wraps an existing object.
        /// </summary>
        internal AndroidJavaObject(object target) { this.target = target; }

        public T Call<T>(string methodName, params object[] args) {
            return Wrap<T>(target.GetType().GetMethod(methodName).Invoke(target, args));
        }

        public T Get<T>(string fieldName) {
            return Wrap<T>(target.GetType().GetField(fieldName).GetValue(target));
        }

        internal static T Wrap<T>(object value) {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }
    }

    public class AndroidJavaClass {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type> {
            { "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
        };
        readonly Type type;

        public AndroidJavaClass(string className) { type = classes[className]; }

        public T GetStatic<T>(string fieldName) {
            return AndroidJavaObject.Wrap<T>(type.GetField(fieldName).GetValue(null));
        }
    }

    /// <summary>The stand-in device's player class, whose activity the bridge hands out.</summary>
    public static class UnityPlayer {
        public static readonly Activity currentActivity = new Activity();
    }

    public class Activity {
        readonly PackageManager packageManager = new PackageManager();
        public PackageManager getPackageManager() { return packageManager; }
    }

    public class PackageManager {
        public readonly JavaList installedPackages = new JavaList();
        /// <summary>
        /// flags is ignored here; Android uses it to choose what each package's info includes.
        /// </summary>
        public JavaList getInstalledPackages(int flags) { return installedPackages; }
    }

    public class JavaList {
        readonly List<object> items = new List<object>();
        public void add(object item) { items.Add(item); }
        public int size() { return items.Count; }
        public object get(int index) { return items[index]; }
    }

    public class PackageInfo {
        public string packageName;
        public PackageInfo(string packageName) { this.packageName = packageName; }
    }
}
