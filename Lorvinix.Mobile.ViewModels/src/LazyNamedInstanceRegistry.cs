/*
 * Maps names to instances, creating an instance from a registered type the first time its name is
 * looked up. State lives in two dictionaries, one of explicit instances and one of registered
 * types. Find checks instances first, then creates and caches an instance from the type map.
 * Registering under an existing name overwrites that map's entry.
 */
namespace Lorvinix.Mobile.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Cirrious.CrossCore.Platform;

    public abstract class LazyNamedInstanceRegistry<T> : IMvxNamedInstanceRegistry<T>
        where T : class
    {
        #region Fields

        private readonly Dictionary<String, T> m_instances = new Dictionary<string, T>();
        private readonly Dictionary<String, Type> m_types = new Dictionary<string, Type>();

        #endregion

        #region Constructors

        protected LazyNamedInstanceRegistry()
        {

        }

        #endregion

        #region IMvxNamedInstanceRegistry<T> implementation

        public T Find(String name)
        {
            if (String.IsNullOrEmpty(name))
                return null;

            T result;
            Type t;
            // A stored instance wins over a registered type, so a type registered after a name's
            // instance is cached is not used. A name found in neither map returns null.
            if (!this.m_instances.TryGetValue(name, out result) && this.m_types.TryGetValue(name, out t))
            {
                // Activator.CreateInstance needs a public parameterless constructor on the type,
                // or it throws.
                result = (T)Activator.CreateInstance(t);
                m_instances[name] = result;
            }

            return result;
        }

        public void AddOrOverwrite(String name, T instance)
        {
            this.m_instances[name] = instance;
        }

        public void AddOrOverwriteFrom(Assembly assembly)
        {
            throw new NotSupportedException();
        }

        public void AddOrOverwriteType(String name, Type type)
        {
            this.m_types[name] = type;
        }

        #endregion
    }
}
