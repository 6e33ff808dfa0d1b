using System;

namespace WPF.SphinX.Utility.Ioc
{
    /// <summary>
    /// Type must implement the decorated interface and have a public parameterless constructor;
    /// IocManager never reads Name.
    /// </summary>
    public class ResolveAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResolveAttribute"/> class.
        /// </summary>
        public ResolveAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolveAttribute"/> class.
        /// </summary>
        /// <param name="type">Type.</param>
        public ResolveAttribute(Type type)
        {
            Type = type;
        }

        /// <summary> Type. </summary>
        public Type Type { get; set; }

        /// <summary> Name. </summary>
        public string Name { get; set; }
    }
}
