/*
 * Builds the concrete class that a Resolve attribute on T names, using that class's parameterless
 * constructor. Instance hands out one shared object per closed T, built on first use; Create
 * builds a new one on every call.
 */
using System;
using System.Linq;

namespace WPF.SphinX.Utility.Ioc
{
    public class IocManager<T> where T : class
    {
        private static T instance;

        #region Singleton

        private static readonly object lockObject = new object();

        /// <summary>
        /// 单例模式对象
        /// </summary>
        public static T Instance
        {
            get
            {
                // 这里就是双重锁定DCL
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        // Rechecked under the lock so two threads that both saw null build only
                        // one object.
                        if (instance == null)
                            instance = CreateInstance();
                    }
                }

                return instance;
            }
        }

        #endregion

        /// <summary>
        /// 每次均创建一个新的对象
        /// </summary>
        public static T Create()
        {
            return CreateInstance();
        }

        private static T CreateInstance()
        {
            var customAttributes = typeof (T).GetCustomAttributes(false);
            var attribute =
                customAttributes.SingleOrDefault(c => c is ResolveAttribute) as ResolveAttribute;
            if (attribute == null)
                throw new ArgumentException("Resolve attribute can't find.");

            // Throws if the named type has no public parameterless constructor or does not
            // implement T.
            return (T)(System.Activator.CreateInstance(attribute.Type));
        }
    }
}
