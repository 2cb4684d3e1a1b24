// Stand-in for Ninject (not served here): a kernel that binds types and builds classes through their constructors.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public interface IKernel : IDisposable
    {
        IBindingToSyntax<T> Bind<T>();
        object TryGet(Type service);
    }

    public interface IBindingToSyntax<T>
    {
        /// <summary>
        /// Both binding calls return nothing here, unlike Ninject, whose To and ToMethod return a
        /// syntax for further setup such as scopes or conditions.
        /// </summary>
        void To<TImplementation>() where TImplementation : T;
        void ToMethod(Func<IContext, T> method);
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly Dictionary<Type, Func<IContext, object>> bindings = new Dictionary<Type, Func<IContext, object>>();

        public IKernel Kernel { get { return this; } }

        public IBindingToSyntax<T> Bind<T>()
        {
            return new Binding<T>(bindings);
        }

        public object TryGet(Type service)
        {
            Func<IContext, object> binding;
            if (bindings.TryGetValue(service, out binding))
                return binding(this);
            return service.IsAbstract ? null : Create(service);
        }

        private object Create(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            return constructor == null ? null : constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            bindings.Clear();
        }

        private class Binding<T> : IBindingToSyntax<T>
        {
            private readonly Dictionary<Type, Func<IContext, object>> bindings;

            public Binding(Dictionary<Type, Func<IContext, object>> bindings)
            {
                this.bindings = bindings;
            }

            public void To<TImplementation>() where TImplementation : T
            {
                bindings[typeof(T)] = ctx => ((StandardKernel)ctx.Kernel).Create(typeof(TImplementation));
            }

            public void ToMethod(Func<IContext, T> method)
            {
                bindings[typeof(T)] = ctx => method(ctx);
            }
        }
    }
}
